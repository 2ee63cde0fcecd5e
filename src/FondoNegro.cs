using System;
using UnityEngine;
[System.Serializable]
public class FondoNegro : MonoBehaviour
{
	public float fade;
	public bool mostrar;	
    	/// <summary>
    	/// Centres a full-screen inset on the object and starts fully transparent.
    	/// </summary>
    	public virtual void Start ()
	{
		int x = - Screen.width / 2;
		Rect inset = guiTexture.pixelInset;
		inset.x = x;
		guiTexture.pixelInset = inset;
		int y = - Screen.height / 2;
		inset = guiTexture.pixelInset;
		inset.y = y;
		guiTexture.pixelInset = inset;
		int sw = Screen.width;
		inset = guiTexture.pixelInset;
		inset.width = sw;
		guiTexture.pixelInset = inset;
		int sh = Screen.height;
		inset = guiTexture.pixelInset;
		inset.height = sh;
		guiTexture.pixelInset = inset;
		int a = 0;
		Color color = guiTexture.color;
		color.a = a;
		guiTexture.color = color;
	}
	public virtual void  Update (  )
	{
		
	}

	/// <summary>
	/// Fade steps once per OnGUI call, and that can run more than once a frame.
	/// </summary>
	public virtual void OnGUI(){
		if (mostrar){
			if (fade<1000) fade+=1;
		}
		else{
			if (fade>0) fade-=1;
		}		
		Color alpha = guiTexture.color;
		// Alpha reaches 1 at fade 500. Fade keeps counting to 1000, so fading out takes up to 1000
		// calls.
		alpha.a = fade/500;		
		guiTexture.color = alpha;
	}
	
    	public virtual void  Main (  )
    	{
    		
    	}
}
