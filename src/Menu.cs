/*
 * Main menu that stretches its GUITexture over the screen and chooses button labels by the shared
 * idioma value, with 0 giving Spanish and anything else English. Its start button loads ElNivel
 * and its exit button quits.
 */
using System;
using UnityEngine;
[System.Serializable]
public class Menu : MonoBehaviour
{
	public virtual void Start ()
	{
		Rect inset = guiTexture.pixelInset;
		inset.x = 0;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.y = 0;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.width = Screen.width;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.height = Screen.height;
		guiTexture.pixelInset = inset;
		if (VariablesGlobales.idioma == 0){
			textoComenzar = "COMENZAR";
			textoSalir = "SALIR";
		}
		else{
			textoComenzar = "START";
			textoSalir = "EXIT";
		
		}		
	}
	public virtual void Update ()
	{		
	}
	internal string textoComenzar;
	internal string textoSalir;
	public virtual void OnGUI(){
		// On a 1000x800 screen the start button sits at x 600, y 320, size 333x80.
		if (GUI.Button(new Rect(Screen.width/2+ Screen.width/10, Screen.height-Screen.height/10*6,Screen.width/3,Screen.height/10), textoComenzar))          
			Application.LoadLevel("ElNivel");
		// On the same screen the exit button sits at x 500, y 440.
		if (GUI.Button(new Rect(Screen.width/2, Screen.height/2+ Screen.height/20,Screen.width/3,Screen.height/10), textoSalir))
			Application.Quit();
	}
    
    
    	public virtual void  Main (  )
    	{
    		
    	}
}
