/*
 * A projectile that moves in a straight line on the ground plane. Its heading comes once from a
 * screen swipe and its score multiplier from the active power-up.
 */
using UnityEngine;

public class ChainsawBolas : TreeKiller {

	Vector3 acceleration;

	public float maxAcceleration;

	public void SetStartPoint(Vector3 position, Vector3 direction, Vector3 curveDir)
	{
		direction.Normalize();
		
		// A swipe whose normalised upward part is below 0.5 is nudged upward; a sideways swipe
		// (1,0) becomes (1,0.5) and leans forward.
		if(direction.y < 0.5f)
		{
			direction += Vector3.up * 0.5f;
		}
		
		// Screen y maps to world z. The nudged vector is not renormalised, so its length also
		// scales the velocity.
		velocity = new Vector3(direction.x, 0, direction.y) * speed;
		
		transform.position = position;
		transform.forward = velocity.normalized;
		
		//Powerups:
		powerUp = PowerUpManager.instance.activePower;
		
		if(powerUp == PowerUpManager.PowerUps.doubleMulti)
		{
			multiplier = 2;
		}
		
		
	}
	
	void Update()
	{
		transform.position += velocity * Time.deltaTime;
	}
}
