/*
 * When the character enters, sets the message object's texture by the shared idioma value, with 0
 * giving textura and anything else textura_en. It then raises the shared flag that MensajePantalla
 * fades in on and plays one of three random sounds. Leaving the trigger clears the flag.
 */
using System;
using UnityEngine;
[System.Serializable]
public class MensajeObjeto : MonoBehaviour
{
	internal bool mostrar;
	public Texture textura;
	public Texture textura_en;
	public GameObject objetoMensaje;
    public Transform personaje;	
	public GameObject sonido1;
	public GameObject sonido2;
	public GameObject sonido3;
	
	public virtual void  Start (  )
	{
		
	}
	public virtual void  Update (  )
	{
		
	}
	public virtual void  OnTriggerEnter ( Collider collision )
	{
		if (collision.transform==personaje){
			if (VariablesGlobales.idioma == 0) objetoMensaje.guiTexture.texture = textura;
			else objetoMensaje.guiTexture.texture = textura_en;
			VariablesGlobales.mostrarLosMensaje = true;
			// The upper bound is exclusive, which gives 1 to 3.
			int cual = UnityEngine.Random.Range(1, 4);
			if(cual == 1)
				sonido1.audio.Play();
			else if(cual == 2)
				sonido2.audio.Play();		
			else if(cual == 3)
				sonido3.audio.Play();	
		}		
	}
	
	public virtual void  OnTriggerExit ( Collider collision )
	{
		if (collision.transform==personaje)VariablesGlobales.mostrarLosMensaje = false;		
	}
	
	
	public virtual void  Main (  )
	{
	}
}
