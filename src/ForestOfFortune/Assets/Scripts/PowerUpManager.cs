/*
 * A singleton that runs timed power-ups. SetPower records the active power, starts its countdown
 * from powUpTimes and tells the thrower to switch animation; beaverHorde instead only arms the
 * beaver button. Update counts down, slides the panel toward inPos and shrinks the bar to the
 * remaining fraction. At zero it resets to none and on later frames slides the panel back to
 * exitPos. The bar keeps the offset from the panel captured in Start.
 */
using UnityEngine;

public class PowerUpManager : Pausable {

	//Singleton
	public static PowerUpManager instance;

	//Types of powerups
	public enum PowerUps { none, frenzy, rpc, doubleShot, doubleMulti, beaverHorde };

	public Vector3	exitPos;
	public Vector3	inPos;
	public Vector3	iconPos;
	public GameObject	powerBar;
	public Material		powerBarMat;
	public float	moveSpeed;
	public GameObject	beaverButton;
	public Material		beaverMat;
	public Material		beaverGrayMat;
	public AxeThrow		jack;

	[HideInInspector]
	public PowerUps		activePower;
	[HideInInspector]
	public bool			beaverHorde;

	GameObject activePowerIcon;
	
	float remainingTime;

	/// <summary>
	/// The array is indexed by enum value: none, frenzy, rpc, doubleShot, doubleMulti. beaverHorde
	/// has no entry, and SetPower never stores it as activePower.
	/// </summary>
	float[]	powUpTimes = { 0, 5, 10, 10, 7 };

	bool changingPos;

	Vector3 powerBarPos;

	protected override void Start()
	{
		base.Start ();

		instance = this;

		// The bar's offset from the panel, used to re-place the bar wherever the panel is.
		powerBarPos = powerBar.transform.position - transform.position;
	}

	void Update()
	{
		if(activePower != PowerUps.none)
		{
			remainingTime -= Time.deltaTime;
			if(changingPos)
			{
				if(transform.position != inPos)
				{
					transform.position = Vector3.MoveTowards(transform.position, inPos, moveSpeed * Time.deltaTime);
				}
				else
				{
					changingPos = false;
				}
			}

			if(remainingTime <= 0)
			{
				changingPos = true;
				activePower = PowerUps.none;
				remainingTime = 0;
				powerBar.transform.localScale = Vector3.one;
				powerBarMat.mainTextureScale = new Vector2(0.5f, 1);
				// Pushes the bar right by the panel's travel distance; the same x distance is
				// subtracted again once the panel reaches exitPos.
				powerBar.transform.position = transform.position + powerBarPos + Vector3.Distance(inPos, exitPos) * Vector3.right;
				jack.SetPowerUp(PowerUps.none);
			}

			// Normally this is the fraction left, for example 2.5 s of frenzy's 5 gives a
			// half-length bar. Just after a reset it is 0/0, which is NaN, so the test fails and
			// the reset scale stays.
			if(remainingTime / powUpTimes[(int)activePower] >= 0)
			{
				powerBar.transform.localScale = new Vector3(1, 1, remainingTime / powUpTimes[(int)activePower]);
				powerBarMat.mainTextureScale = new Vector2(0.5f, remainingTime / powUpTimes[(int)activePower]);
			}
		}
		else if (changingPos)
		{
			if(transform.position != exitPos)
			{
				transform.position = Vector3.MoveTowards(transform.position, exitPos, moveSpeed * Time.deltaTime);
			}
			else
			{
				powerBar.transform.position -= (exitPos.x - inPos.x) * Vector3.right;
				changingPos = false;
			}
		}
	}

	void OnDrawGizmosSelected()
	{
		Gizmos.DrawWireCube(exitPos, Vector3.one * 0.5f);
		Gizmos.color = Color.green;
		Gizmos.DrawWireCube(inPos, Vector3.one * 0.5f);
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(iconPos, Vector3.one * 0.5f);
	}

	public void SetPower(GameObject powerIcon, PowerUps power)
	{
		if(activePowerIcon != null)
		{
			// An icon left from an earlier power is destroyed before the new one takes its place.
			Destroy(activePowerIcon);//Bad situation
		}
		if(changingPos)//Reset the bar pos if it is still moving
		{
			powerBar.transform.position = powerBarPos + transform.position;
		}
		activePowerIcon = powerIcon;
		// Places the icon where iconPos sits relative to inPos, measured from the panel's current
		// position, and parents it so it moves with the panel.
		powerIcon.transform.position = iconPos - inPos + transform.position;
		powerIcon.transform.parent = transform;
		SetPower(power);
	}

	public void SetPower(PowerUps power)//No icon
	{
		// beaverHorde leaves any running timed power untouched.
		if(power != PowerUps.beaverHorde)
		{
			activePower = power;
			changingPos = true;
			powerBar.transform.position = powerBarPos + transform.position;
		}
		// The thrower's switch has no beaverHorde case, so its animation flags stay as they were.
		jack.SetPowerUp(power);

		switch(power)
		{
		case PowerUps.doubleMulti:
		case PowerUps.frenzy:
		case PowerUps.rpc:
		case PowerUps.doubleShot:
			remainingTime = powUpTimes[(int)power];
			break;
		case PowerUps.beaverHorde:
			beaverHorde = true;
			beaverButton.renderer.material = beaverMat;
			break;
		}
	}

}
