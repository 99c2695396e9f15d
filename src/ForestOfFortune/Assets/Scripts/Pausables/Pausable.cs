/*
 * Base for objects that freeze with the game. Each one registers with PauseMaster in Start, and by
 * default pausing disables the component so its Update stops.
 */
using UnityEngine;

public class Pausable : MonoBehaviour {

	protected virtual void Start ()
	{
		// PauseMaster sets instance in Awake, which runs before any Start, so the singleton exists
		// here.
		PauseMaster.instance.AddPausable(this);
	}

	public virtual void Pause()
	{
		enabled = false;
	}

	public virtual void Unpause() 
	{
		enabled = true;
	}
}
