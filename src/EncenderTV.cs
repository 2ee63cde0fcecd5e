/*
 * Entering the trigger puts the movie texture on the TV object's material, starts the movie and
 * the TV sound, and sets the movie to loop.
 */
using System;
using UnityEngine;
[System.Serializable]
public class EncenderTV : MonoBehaviour
{
	public MovieTexture movText;
    public GameObject tele;
    public GameObject sonidoTV;

	public virtual void Start ()
	{
	}
	public virtual void Update ()
	{
	}	
	public virtual void  OnTriggerEnter ( Collider collision )
	{
		tele.renderer.material.mainTexture = movText;
		movText.Play ();
		sonidoTV.audio.Play ();
		movText.loop = true;
	}
	public virtual void  Main (  )
	{
		
	}
}
