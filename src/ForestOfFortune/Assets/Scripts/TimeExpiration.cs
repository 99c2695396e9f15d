/*
 * Destroys its game object after timeCap seconds of Update time; pausing disables the component,
 * so paused time does not count.
 */
using UnityEngine;

public class TimeExpiration : Pausable {
	public float timeCap;
	float time;
	
	void Update()
	{
		time += Time.deltaTime;

		if(time >= timeCap)
		{
			Destroy(gameObject);
		}
	}
}
