/*
 * Pressing E plays one of three assigned sounds, chosen at random.
 */
using System;
using UnityEngine;
[System.Serializable]
public class Maullar : MonoBehaviour
{
	public GameObject sonido1;
	public GameObject sonido2;
	public GameObject sonido3;
    public virtual void  Start (  )
	{
	}
	
	public virtual void  Update (  )
	{      
		
		if(Input.GetKeyDown(KeyCode.E)==true )
		  {
  			// The integer overload of Random.Range excludes its upper bound, so cual is 1, 2 or 3.
  			int cual = UnityEngine.Random.Range(1, 4);
			if(cual == 1)
				sonido1.audio.Play();
			else if(cual == 2)
				sonido2.audio.Play();		
			else if(cual == 3)
				sonido3.audio.Play();		
		  }
		  
	}
    	public virtual void  Main (  )
    	{
    		
    	}
}
