/*
 * Moves gatito to posicion's position whenever anything enters this trigger, since nothing checks
 * what entered.
 */
using System;
using UnityEngine;
[System.Serializable]
public class TrasladarPersonaje : MonoBehaviour
{
	public GameObject posicion;
	public GameObject gatito;
	
    public TrasladarPersonaje (  )
	{
	}
	
	public virtual void  Start ()
	{
	
	}

	public virtual void  Update ()
	{

	}
	public virtual void  OnTriggerEnter ( Collider collision )
	{
			gatito.transform.position = posicion.transform.position;		
	}
	
	public virtual void  Main (  )
	{
		
	}
}
