/*
 * Static state shared across scripts and scenes: idioma, where 1 means English and 0 Spanish, the
 * message flag and the door flag.
 */
using System;
using UnityEngine;
[System.Serializable]
public class VariablesGlobales : MonoBehaviour
{
	[System.NonSerialized]
	public static int idioma = 1;
	[System.NonSerialized]
	public static bool mostrarLosMensaje;
	[System.NonSerialized]
	public static bool yaCayoPuertita;
    public virtual void  Start (  )
	{
		
	}
	public virtual void  Update (  )
	{
		
	}
    	public virtual void  Main (  )
    	{
    		
    	}
}
