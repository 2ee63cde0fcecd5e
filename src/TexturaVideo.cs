/*
 * At start, plays the assigned movie texture on this object's material and sets it to loop.
 */
using System;
using UnityEngine;
[System.Serializable]
public class TexturaVideo : MonoBehaviour
{
	public MovieTexture movText;
	public bool loop;
	public virtual void  Start (  )
	{
		renderer.material.mainTexture = movText;
		movText.Play ();
		movText.loop =true;
	}
	public virtual void  Update (  )
	{
	}
	public virtual void  Main (  )
	{
		
	}
}
