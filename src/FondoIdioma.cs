/*
 * Language screen that stretches its GUITexture over the whole screen and draws two image buttons.
 * Each button stores its language in the shared idioma value and loads the Menu scene.
 */
using System;
using UnityEngine;
[System.Serializable]
public class FondoIdioma : MonoBehaviour
{
	public Texture en;
	public Texture spa;
    
    public virtual void Start ()
	{
		// Rect is a struct, so each field is edited on a copy that is then written back.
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
	}
	
	public virtual void  Update (  )
	{
		
	}

    public virtual void OnGUI() {
		// English button, idioma 1: on a 1000x800 screen, integer division places it at x 334, y
		// 80, size 333x266.
		if(GUI.Button(new Rect(Screen.width/2-Screen.width/6, Screen.height-Screen.height/10*9,Screen.width/3,Screen.height/3), en)){			
				VariablesGlobales.idioma = 1;
				Application.LoadLevel("Menu");
		}
		if(GUI.Button(new Rect(Screen.width/2-Screen.width/6, Screen.height-Screen.height/10*4,Screen.width/3,Screen.height/3), spa))          
		{       
				VariablesGlobales.idioma = 0;
				Application.LoadLevel("Menu");
		}
	}
	public virtual void  Main (  )
	{
		
	}
}
