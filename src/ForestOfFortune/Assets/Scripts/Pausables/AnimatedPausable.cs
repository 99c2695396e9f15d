/*
 * A Pausable that also freezes its Animator by setting its speed to zero, then restores the speed
 * saved at pause time.
 */
using UnityEngine;

public class AnimatedPausable : Pausable {

	protected Animator anim;

	float animatorSpeed;

	protected override void Start ()
	{
		base.Start();

		anim = GetComponent<Animator>();
	}

	public override void Pause()
	{
		base.Pause();

		// Saving only a non-zero speed keeps a second Pause from overwriting the saved speed with
		// zero.
		if(anim.speed != 0)
		{
			animatorSpeed = anim.speed;
			anim.speed = 0;
		}
	}

	public override void Unpause() 
	{
		base.Unpause();
		// This expects an earlier Pause; otherwise the saved speed is still its default 0 and the
		// animator stops.
		anim.speed = animatorSpeed;
	}
}
