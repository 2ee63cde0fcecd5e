using System;
using UnityEngine;
[System.Serializable]
public class MensajePantalla : MonoBehaviour
{
	public float fade;
	/// <summary>
	/// Starts at 500, fully visible, so the panel fades out at load unless a message is active.
	/// </summary>
	public  MensajePantalla (  )
	{
		fade = 500;
	}
    public virtual void  Start (  )
	{
		// Centred on the object, full width and a third of the screen tall.
		int x = - Screen.width / 2;
		Rect inset = guiTexture.pixelInset;
		inset.x = x;
		guiTexture.pixelInset = inset;
		int y = - (Screen.height / 2);
		inset = guiTexture.pixelInset;
		inset.y = y;
		guiTexture.pixelInset = inset;
		int sw = Screen.width;
		inset = guiTexture.pixelInset;
		inset.width = sw;
		guiTexture.pixelInset = inset;
		int sh = Screen.height / 3;
		inset = guiTexture.pixelInset;
		inset.height = sh;
		guiTexture.pixelInset = inset;
	}	
	public virtual void OnGUI(){
		if (VariablesGlobales.mostrarLosMensaje){
			if (fade<500) fade+=1;
		}
		else{
			if (fade>0) fade-=1;
		}		
		Color alpha = guiTexture.color;
		// Fade runs 0 to 500, so alpha goes 0 to 1 in steps of 1/500 per OnGUI call.
		alpha.a = fade/500;
		guiTexture.color = alpha;
	}

	public virtual void  Main (  )
	{
		
	}
}
