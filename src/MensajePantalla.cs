/*
 * Message strip a third of the screen tall whose alpha follows the shared mostrarLosMensaje flag.
 * Fade moves by one on each OnGUI call and stays between 0 and 500.
 */
using System;
using UnityEngine;
[System.Serializable]
public class MensajePantalla : MonoBehaviour
{
	public float fade;
	public  MensajePantalla (  )
	{
		// Starts fully opaque at 500/500, so the strip fades out at first unless the flag is
		// already set.
		fade = 500;
	}
    public virtual void  Start (  )
	{
		Rect inset = guiTexture.pixelInset;
		inset.x = - Screen.width / 2;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.y = - Screen.height / 2;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.width = Screen.width;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.height = Screen.height / 3;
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
		alpha.a = fade/500;
		guiTexture.color = alpha;
	}

	public virtual void  Main (  )
	{
		
	}
}
