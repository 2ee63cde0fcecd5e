/*
 * Hides the mouse cursor once, when the object starts.
 */
using System;
using UnityEngine;
[System.Serializable]
public class HideCurso : MonoBehaviour
{
	public virtual void  Start (  )
	{
        Screen.showCursor = false;
	}
	public virtual void  Update (  )
	{
	}
	public virtual void  Main (  )
	{
		
	}
}
