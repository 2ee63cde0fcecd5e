/*
 * Ending: when the character reaches this trigger, it switches to the English final image when
 * idioma is 1 and starts the black fade. After five seconds it shows the final image and lets
 * Escape quit.
 */
using System;
using System.Collections;
using UnityEngine;
[System.Serializable]
public class Terminar : MonoBehaviour
{
	public GameObject purr;
	public GameObject personaje;
	public GameObject fondoNegro;
	public GameObject imagenFinal;
	public Texture imagenFinal_en;
	
	internal Vector3 posicion;
	internal bool yaLlego;
	public virtual void  Start (  )
	{
	}
	public virtual void  Update (  )
	{
		if (Input.GetKeyDown (KeyCode.Escape) && yaLlego)
			Application.Quit ();
	}
	
	/// <summary>
	/// Unity runs an OnTriggerEnter that returns IEnumerator as a coroutine, which allows the wait
	/// below.
	/// </summary>
	public virtual IEnumerator  OnTriggerEnter ( Collider collision )
	{
		if (collision.gameObject == personaje)
		{				
			if (VariablesGlobales.idioma == 1){
				imagenFinal.guiTexture.texture = imagenFinal_en;		
			}
			fondoNegro.GetComponent<FondoNegro>().mostrar = true;			
			yield return new WaitForSeconds(5);
			imagenFinal.guiTexture.enabled = true;
			yaLlego = true;
		}
	}
    	public virtual void  Main (  )
    	{
    		
    	}
}
