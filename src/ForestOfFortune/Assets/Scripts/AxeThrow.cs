/*
 * Turns a one-finger swipe into a thrown weapon. Update measures the drag from touch start to
 * touch end and drops swipes that are too short or that end during cooldown. It then picks a
 * prefab from PowerUpManager's active power, spawns it and passes it the swipe vector through
 * ChainsawBolas.SetStartPoint. SetPowerUp sets the animator flags and laugh sound for each power,
 * and ToggleRPC shows or hides the bazooka.
 */
using UnityEngine;
using System.Collections.Generic;

public class AxeThrow : AnimatedPausable {

	public float				cooldownTimeCap = 0.5f;
	public GameObject			chainsawBolasPrefab;
	public GameObject			rpcPrefab;
	public GameObject			bazooka;
	public GameObject			frenzyAxePrefab;
	public Transform			throwHeight;

	float				cooldownTime;

	Vector2				clickStart;
	List<Vector2>		clickPositions;

	protected override void Start()
	{
		base.Start();

		clickPositions = new List<Vector2>();
		cooldownTime = cooldownTimeCap;
	}

	void Update()
	{
		// Cooldown refills up to the cap and is frozen while frenzy is active.
		if(cooldownTime < cooldownTimeCap && PowerUpManager.instance.activePower != PowerUpManager.PowerUps.frenzy)
		{
			cooldownTime += Time.deltaTime;
		}
		if(Input.touchCount > 0)
		{
			if(Input.touches[0].phase == TouchPhase.Began)
			{
				clickStart = Input.touches[0].position;
			}
			else if (Input.touches[0].phase == TouchPhase.Ended)
			{
				// A release before the cooldown refills is ignored, except under frenzy, where
				// throws have no cooldown.
				if(cooldownTime < cooldownTimeCap && PowerUpManager.instance.activePower != PowerUpManager.PowerUps.frenzy)
				{
					return;
				}

				Vector2 finalChange = Input.touches[0].position - clickStart;
				float changeMagn = finalChange.magnitude;

				Vector2 screenTotalSize = new Vector2(Screen.width, Screen.height);

				// The minimum swipe is the screen diagonal divided by GUIListener.screenFraction.
				// For example, on 1920x1080 (diagonal about 2203) with a fraction of 10, swipes
				// under about 220 pixels throw nothing.
				if(changeMagn < screenTotalSize.magnitude / GUIListener.screenFraction)
				{
					return;
				}
				
				Vector2 lineToFingerPos = Vector2.zero;
				Vector2 startFingerPos = finalChange;

				Vector3 startPoint = throwHeight.position;

				anim.SetTrigger("Attack");
				// The bolas prefab is the default; only rpc and frenzy swap it, so doubleShot and
				// doubleMulti throw bolas.
				GameObject newAxe = chainsawBolasPrefab;
				switch(PowerUpManager.instance.activePower)
				{
				case PowerUpManager.PowerUps.rpc:
					newAxe = rpcPrefab;
					break;
				case PowerUpManager.PowerUps.frenzy:
					newAxe = frenzyAxePrefab;
					break;

				}
				newAxe = Instantiate(newAxe) as GameObject;//Weapon
				
				newAxe.GetComponent<ChainsawBolas>().SetStartPoint(startPoint, startFingerPos, lineToFingerPos);
				
				cooldownTime = 0;


				// Double shot mirrors the swipe horizontally and spawns a second bolas, so a swipe
				// of (120, 300) also throws one along (-120, 300).
				if(PowerUpManager.instance.activePower == PowerUpManager.PowerUps.doubleShot)
				{
					startFingerPos.x = -startFingerPos.x;
					lineToFingerPos.x = -lineToFingerPos.x;
					GameObject newAxe2 = Instantiate(chainsawBolasPrefab) as GameObject;//Weapon
					newAxe2.GetComponent<ChainsawBolas>().SetStartPoint(startPoint, startFingerPos, lineToFingerPos);
				}

				clickPositions.Clear();
			}
			else if (Input.touches[0].phase == TouchPhase.Moved)
			{
				clickPositions.Add(Input.touches[0].position);
			}
		}
	}

	public void SetPowerUp(PowerUpManager.PowerUps power)
	{
		switch (power)
		{
		case PowerUpManager.PowerUps.frenzy:
			anim.SetBool("Frenzy", true);
			anim.SetBool("RPC", false);
			// Frenzy audio starts only if it is not already playing, so a repeated frenzy does not
			// restart it.
			if(!audio.isPlaying)audio.Play();
			break;
		case PowerUpManager.PowerUps.rpc:
			anim.SetBool("RPC", true);
			anim.SetBool("Frenzy", false);
			// Other powers hand the laugh to LaughSoundControl, which fades it out.
			gameObject.GetComponent<LaughSoundControl>().EndLaugh();
			break;
		case PowerUpManager.PowerUps.none:
		case PowerUpManager.PowerUps.doubleShot:
		case PowerUpManager.PowerUps.doubleMulti:
			anim.SetBool("Frenzy", false);
			anim.SetBool("RPC", false);
			gameObject.GetComponent<LaughSoundControl>().EndLaugh();
			break;
		}	
	}

	public void ToggleRPC(bool enable)//RPC
	{
		bazooka.renderer.enabled = enable;
	}
}
