/*
 * Runs the opening and game-over camera sequences, with the phase chosen by starting and ending.
 * After animDelay it starts the camera and GUI animations, the song and the player, then enables
 * the spawner and turns itself off. LooseCin pauses the game, reverses the camera, resets timer
 * and re-enables this script for the ending, which fades the song and, after endDelay, enables
 * ScoreLifeManager.
 */
using UnityEngine;

public class CamCinematic : MonoBehaviour
{
	public float animDelay = 0;
	public float startDelay;
	public float endDelay;
	public Animator guiAnim;
	public AxeThrow player;
	public EnemySpawner enemySpawn;
	public AudioSource song;
	public float songSlow;

	private bool starting = true;
	private bool ending = false;
	private float timer = 0;
	private float lastPitch;
	
	void Update ()
	{
		if (starting)
		{
			timer += Time.deltaTime;
			if (timer >= animDelay)
			{
				starting = false;
				GetComponent<Animator>().SetBool("Going in", true);
				GetComponent<Animator>().SetTrigger("Move");
				guiAnim.SetTrigger("Move");
				song.Play();

				player.enabled = true;
			}
		}
		else if (!ending)
		{
			// timer is not reset after the intro, so startDelay counts from the start: animDelay 1
			// and startDelay 3 enable the spawner 2 seconds after the song starts.
			timer += Time.deltaTime;
			if (timer >= startDelay)
			{
				enemySpawn.enabled = true;
				this.enabled = false;
			}
		}
		else
		{
			timer += Time.deltaTime;

			if (song.isPlaying)
			{
				song.pitch = Mathf.Lerp(song.pitch, 0, songSlow);
				song.volume = Mathf.Lerp(song.volume, 0, songSlow);
				if (song.pitch < 0.5f && song.pitch - lastPitch < 0.05f)
					song.Stop();

				lastPitch = song.pitch;
			}

			if (timer >= endDelay)
			{
				guiAnim.SetTrigger("Hi-in");
				ScoreLifeManager.instance.enabled = true;
				this.enabled = false;
			}
		}
	}

	public void LooseCin()
	{
		PauseMaster.instance.Pause();
		PauseMaster.instance.enabled = false;
		GetComponent<Animator>().SetBool("Going in", false);
		GetComponent<Animator>().SetTrigger("Move");
		guiAnim.SetTrigger("Move");
		timer = 0;
		this.enabled = true;
		ending = true;

		player.enabled = false;
		enemySpawn.enabled = false;
	}
}
