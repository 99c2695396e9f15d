/*
 * Pauses this object's audio with the game and on unpause resumes it only if it was playing, while
 * also disabling the component like the base class. Start logs an error when no audio source is
 * attached.
 */
using UnityEngine;

public class SoundPausable : Pausable {

	bool	playing;


	public override void Pause()
	{	
		base.Pause();
		playing = audio.isPlaying;
		audio.Pause();
	}

	public override void Unpause() 
	{
		base.Unpause();
		if(playing)
		{
			audio.Play();
		}
	}

	protected override void Start()
	{
		base.Start();
		if(audio == null)
		{
			Debug.LogError("Unnescesary soundPausable in " + gameObject.name);
		}
	}
}
