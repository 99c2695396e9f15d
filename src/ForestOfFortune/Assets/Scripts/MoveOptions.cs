/*
 * Slides this object between two anchor transforms. MoveIn or MoveOut sets the target and Update
 * eases toward it. InstaMoveIn jumps to the in position but does not cancel a move in progress.
 */
using UnityEngine;

public class MoveOptions : MonoBehaviour {
	public Transform inPos;
	public Transform outPos;
	public float speed;

	bool moving;
	bool goingIn;

	public void InstaMoveIn()
	{
		transform.position = inPos.position;
	}

	public void MoveIn()
	{
		moving = true;
		goingIn = true;
	}

	public void MoveOut()
	{
		moving = true;
		goingIn = false;
	}

	void Update()
	{
		if(moving)
		{
			// Speed is a fraction of the remaining gap per frame, not units per second.
			transform.position = Vector3.Lerp(transform.position, goingIn ? inPos.position : outPos.position, speed);
			// Within 0.01 units it snaps to the target and stops, because the easing approach
			// would never land exactly.
			if((transform.position - (goingIn ? inPos.position : outPos.position)).magnitude < 0.01f)
			{
				transform.position = goingIn ? inPos.position : outPos.position;
				moving = false;
			}
		}
	}
}
