using UnityEngine;

public class JumpyEnemy : Enemy {
	public TriggerWatcher floor;
	
	protected override void Start ()
	{
		base.Start();
	}
	
	/// <summary>
	/// A new hop starts only while floor is triggered. The horizontal part is speedH along
	/// direction.
	/// </summary>
	protected override void Move ()
	{
		//Se è a terra
		if ((bool)floor)
		{
			//Lui si sposta all'esterno e verso l'alto
			rigidbody.velocity=direction * speedH + Vector3.up*4.43f;
			//Animazione di saltare
			anim.SetBool("Jump", true);
		}
		else
		{
			anim.SetBool("Jump", false);
		}
	}
}
