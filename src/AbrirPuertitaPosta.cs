/*
 * When something enters this trigger after SonidoLLuvia has set the shared yaCayoPuertita flag, it
 * releases the door object with a sideways push and plays its sound.
 */
using System;
using UnityEngine;
[System.Serializable]
public class AbrirPuertitaPosta : MonoBehaviour
{
        public GameObject puertitaParada;
        public GameObject sonido;
	public virtual void  Start ()
	{
	
	}
	public virtual void  OnTriggerEnter ( Collider collision )
	{
		if (VariablesGlobales.yaCayoPuertita)
		{
			puertitaParada.rigidbody.isKinematic = false;
			puertitaParada.rigidbody.velocity = new Vector3 (2, 0, 0);
			sonido.audio.Play ();		
		}
	}
	public virtual void  Main (  )
	{
		
	}
}
