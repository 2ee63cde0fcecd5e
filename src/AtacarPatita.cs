/*
 * Plays the attached animation on every frame that the left Control key is held.
 */
using System;
using UnityEngine;
[System.Serializable]
public class AtacarPatita : MonoBehaviour
{
	public virtual void  Start (  )
	{
	}
	public virtual void  Update (  )
	{
		if (Input.GetKey (KeyCode.LeftControl))
			animation.Play ();
	}
    public virtual void  Main() {
        
    }
}
