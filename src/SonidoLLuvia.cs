/*
 * On the first trigger entry, sets the shared yaCayoPuertita flag and starts the audio on lluvia
 * and rayos. AbrirPuertitaPosta opens its door only after this flag is set.
 */
using System;
using UnityEngine;
[System.Serializable]
public class SonidoLLuvia : MonoBehaviour
{
	public GameObject puertitaParada;
	public GameObject puertitaCaida;
	public GameObject sonido;
	public GameObject lluvia;
	public GameObject rayos;
	
    	public virtual void  Start (  )
	{
	
	}
	public virtual void  Update (  )
	{
		
	}
	public virtual void  OnTriggerEnter ( Collider collision )
	{
		// The static flag is not reset in this script, so the sounds start only once.
		if (!VariablesGlobales.yaCayoPuertita)
		{
			VariablesGlobales.yaCayoPuertita=true;
			lluvia.audio.Play();
			rayos.audio.Play();
		}
	}
    	public virtual void  Main (  )
    	{
    		
    	}
}
