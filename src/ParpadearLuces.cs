/*
 * Flickers the light: each frame has a 1-in-100 chance of switching it off for 0.2 seconds, after
 * which the intensity read at start is restored.
 */
using System;
using System.Collections;
using UnityEngine;
[System.Serializable]
public class ParpadearLuces : MonoBehaviour
{
	internal float intensidad;
	public virtual void  Start (  )
	{
		intensidad = gameObject.light.intensity;
	}
	public virtual void  Update (  )
	{
		int cual = UnityEngine.Random.Range(0, 100);
		if(cual == 5)
			StartCoroutine(parpadear());
	}
	public virtual IEnumerator  parpadear (  )
	{
        light.intensity = 0;
        yield return new WaitForSeconds(0.2f);
		light.intensity = intensidad;
	}
	public virtual void  Main (  )
	{
		
	}
}
