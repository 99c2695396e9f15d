/*
 * Fades this object's audio while the component is enabled, then stops it, restores the volume to
 * 1 and disables itself. EndLaugh starts the fade and CancelEnd aborts it at full volume.
 */
using UnityEngine;

public class LaughSoundControl : Pausable {

	public float volumeDropRate;

	void Update()
	{
		// Lerping by a fixed fraction each frame decays by frame count. A rate of 0.1 takes a
		// volume of 1 below 0.05 after 29 frames.
		audio.volume = Mathf.Lerp(audio.volume, 0, volumeDropRate);
		if(audio.volume < 0.05f)
		{
			audio.Stop();
			audio.volume = 1;
			enabled = false;
		}
	}

	public void EndLaugh()
	{
		enabled = true;
	}

	public void CancelEnd()
	{
		audio.volume = 1;
		enabled = false;
	}
}
