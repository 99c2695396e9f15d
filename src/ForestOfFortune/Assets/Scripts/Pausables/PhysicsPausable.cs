/*
 * Freezes a rigidbody by making it kinematic and storing its velocity, and restores both on
 * unpause. Unlike the base class, it leaves the component enabled.
 */
using UnityEngine;

public class PhysicsPausable : Pausable {
	
	Vector3 velocity;
	
	public override void Pause()
	{
		velocity = rigidbody.velocity;
		rigidbody.isKinematic = true;
	}
	
	public override void Unpause() 
	{
		rigidbody.isKinematic = false;
		rigidbody.velocity = velocity;
	}
}
