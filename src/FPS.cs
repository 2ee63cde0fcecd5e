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
		updateInterval = (float) 0.5;
	}
	public virtual void  Start (  )
	{
		// Without a GUIText the script disables itself, so Update never runs.
		if (!((UnityEngine.Object) ((MonoBehaviour) this).guiText))
		{
			MonoBehaviour.print ( "FramesPerSecond needs a GUIText component!" );
			((Behaviour) this).enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	public virtual void  Update (  )
	{
		timeleft -= Time.deltaTime;
		// Adds the instantaneous rate each frame; 30 frames at 60 fps average to 60.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		// Shows the average about every updateInterval seconds, then resets the sums.
		if (timeleft <= (float) 0)
		{
			((MonoBehaviour) this).guiText.text = string.Empty + (accum/frames).ToString ( "f2" );
			timeleft = updateInterval;
			accum = (float) 0;
			frames = 0;
		}
	}
		public virtual void  Main (  )
		{
			
		}
}
