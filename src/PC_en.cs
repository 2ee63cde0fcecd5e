/*
 * At start, when idioma is 1, replaces the main texture with textura_en on each of this renderer's
 * materials named "VIstaScreenS (Instance)".
 */
using System;
using UnityEngine;
[System.Serializable]
public class PC_en : MonoBehaviour
{
	public Texture textura_en;
	public virtual void  Start (  )
	{
		if (VariablesGlobales.idioma == 1){
			for (int i = 0; i < renderer.materials.Length ; i++){
				Material material = renderer.materials[i];
				if (material.name == "VIstaScreenS (Instance)")
					material.mainTexture = textura_en;
			}	
		}
	}
	public virtual void  Update (  )
	{
	}
	public virtual void  Main (  )
	{
		
	}
}
