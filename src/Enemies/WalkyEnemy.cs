using UnityEngine;

public class WalkyEnemy : Enemy
{
	/// <summary>
	/// Frame-rate independent: speedH is units per second along the normalized direction.
	/// </summary>
	protected override void Move ()
	{
		//Il movimento rispetto al tempo
		transform.position+=direction * speedH * Time.deltaTime;
	}
}
