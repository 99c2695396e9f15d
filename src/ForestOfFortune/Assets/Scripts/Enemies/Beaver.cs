/*
 * An enemy that moves at constant velocity from a start point dropped to ground height, tagged as
 * beaverHorde with multiplier 1.
 */
using UnityEngine;

public class Beaver : TreeKiller {
	public void SetStart(Vector3 startPos, Vector3 direction)
	{
		powerUp = PowerUpManager.PowerUps.beaverHorde;
		// Subtracting the y part puts the beaver at height 0 whatever height it was given.
		transform.position = startPos - startPos.y * Vector3.up;
		
		multiplier = 1;
		
		velocity = direction * speed;
	}
	
	void Update()
	{
		transform.position += velocity * Time.deltaTime;
	}
}
