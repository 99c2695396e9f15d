/*
 * Keeps score and lives for the HUD and, once enabled, plays the results screen. Adding score and
 * changing lives update the text and life sprite; lives reaching zero starts the lose cinematic on
 * ender. Update is disabled in Start until it is enabled again. It then reveals the stored high
 * score and rolls the shown score up to the final one; a better score becomes the high score and
 * blinks. OnDestroy writes the high score to PlayerPrefs.
 */
using UnityEngine;

public class ScoreLifeManager : MonoBehaviour {
	public static ScoreLifeManager instance;
	public TextMesh scoreTxt;
	public TextMesh hiScoreTxt;
	public TextMesh scoreTxtResult;
	public TextMesh hiScoreTxtResult;
	public SpriteRenderer	livesSprite;
	public Sprite[]			sprites;

	public CamCinematic ender;

	public float timeForResulHiScore;
	public float timeForResulScore;
	public float	timeForResulHiScoreCheck;
	public float greaterHiScoreBlinkTime;
	public float	scoreResulSpeed;
	public Animator GUIanim;
	
	int lives = 100;
	int score;
	int hiScore;
	int scoreRoller;

	float	timer;

	bool	hiScoreResulDone;
	bool	scoreResulDone;

	bool	greaterHiScore;

	void Start()
	{
		instance = this;
		scoreTxt.text = ": " + score;
		// When no high score has been saved, it starts at 100000.
		hiScore = PlayerPrefs.GetInt("Hi-Score", 100000);
		hiScoreTxt.text = ": " + hiScore;

		enabled = false;
	}

	public void AddScore(int score)
	{
		this.score += score;
		scoreTxt.text = ": " + this.score;

		if(this.score > hiScore)
			hiScoreTxt.text = ": " + this.score;
	}

	public void AddLives(int lives)
	{
		this.lives += lives;
		if(this.lives > 100)
			this.lives = 100;
		if(this.lives <= 0)
		{
			livesSprite.sprite = null;
		} 
		else
			livesSprite.sprite = sprites[this.lives / 5 - 1];
	}

	public void RemoveLives(int lives)
	{
		this.lives -= lives;
		if(this.lives <= 0)
		{
			livesSprite.sprite = null;
			ender.LooseCin();
		}
		else
		{
			livesSprite.sprite = sprites[this.lives / 5 - 1];
			livesSprite.GetComponent<Animator>().SetTrigger("Focus");
			GUIanim.SetTrigger("Hit");

		}
	}

	void Update()
	{
		timer += Time.deltaTime;

		if(!hiScoreResulDone && timer >= timeForResulHiScore)
		{
			hiScoreTxtResult.text = "" + hiScore;
			hiScoreResulDone = true;
		}

		if(!scoreResulDone && timer >= timeForResulScore)
		{
			// Each frame closes a fixed fraction of the gap. A score of 10000 at speed 0.1 moves
			// 1000, then 900, and so on until within 100, when it snaps to the score.
			scoreRoller += (int)((score - scoreRoller) * scoreResulSpeed);
			// Pinning the timer holds it at this point, so the high-score check below waits until
			// the roll finishes.
			timer = timeForResulScore;

			if(score - scoreRoller < 100)
			{
				scoreRoller = score;
				scoreResulDone = true;
			}

			scoreTxtResult.text = "" + scoreRoller;
		}

		if(timer >= timeForResulHiScoreCheck && score > hiScore)
		{
			greaterHiScore = true;
			hiScore = score;
			hiScoreTxtResult.text = "" + score;
			// Resetting the timer starts the blink cycle. The check does not fire again because
			// the score now equals hiScore, and the done flags keep the earlier steps from
			// repeating.
			timer = 0;

		}
		if(greaterHiScore && timer >= greaterHiScoreBlinkTime)
		{
			// Subtracting rather than zeroing keeps the blink period steady when a frame
			// overshoots it.
			timer -= greaterHiScoreBlinkTime;

			hiScoreTxtResult.renderer.enabled = !hiScoreTxtResult.renderer.enabled;
		}

	}

	void OnDestroy()
	{
		PlayerPrefs.SetInt("Hi-Score", hiScore);
	}

	void OnApplicationQuit()
	{
		PlayerPrefs.Save();
	}
}
