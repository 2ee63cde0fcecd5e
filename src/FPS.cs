/*
 * Shows the average frame rate in the attached GUIText and refreshes it every updateInterval
 * seconds. With no GUIText, the script disables itself at start.
 */
using System;
using UnityEngine;
[System.Serializable]
public class FPS : MonoBehaviour
{
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	public FPS (  )
	{
		updateInterval = 0.5f;
	}
	public virtual void  Start (  )
	{
		if (!guiText)
		{
			MonoBehaviour.print ( "FramesPerSecond needs a GUIText component!" );
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	public virtual void  Update (  )
	{
		timeleft -= Time.deltaTime;
		// Each frame's rate is scaled by timeScale, so a paused game with timeScale 0 reads 0.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		if (timeleft <= 0)
		{
			guiText.text = (accum/frames).ToString ( "f2" );
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
		public virtual void  Main (  )
		{
			
		}
}
