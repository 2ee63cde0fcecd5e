/*
 * Full-screen overlay that starts transparent. It fades in while mostrar is true and fades out
 * when it is false, with fade changing by one on each OnGUI call. Terminar sets mostrar.
 */
using System;
using UnityEngine;
[System.Serializable]
public class FondoNegro : MonoBehaviour
{
	public float fade;
	public bool mostrar;	
    	public virtual void Start ()
	{
		Rect inset = guiTexture.pixelInset;
		// Offsets of minus half the screen centre the inset on the object's position.
		inset.x = - Screen.width / 2;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.y = - Screen.height / 2;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.width = Screen.width;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.height = Screen.height;
		guiTexture.pixelInset = inset;
		Color color = guiTexture.color;
		color.a = 0;
		guiTexture.color = color;
	}
	public virtual void  Update (  )
	{
		
	}

	public virtual void OnGUI(){
		if (mostrar){
			if (fade<1000) fade+=1;
		}
		else{
			if (fade>0) fade-=1;
		}		
		Color alpha = guiTexture.color;
		// Alpha is fade/500, so it reaches 1 at 500. Fade can still climb to 1000, and then fading
		// out takes 500 calls before the overlay becomes visibly lighter.
		alpha.a = fade/500;		
		guiTexture.color = alpha;
	}
	
    	public virtual void  Main (  )
    	{
    		
    	}
}
