using UnityEngine;

/// <summary>
/// Class who kills trees: bombs and blades
/// </summary>
public abstract class TreeKiller : AnimatedPausable {

	public float		speed;

	[HideInInspector]
	public PowerUpManager.PowerUps		powerUp;

	protected Vector3	velocity;

	/// <summary>
	/// Subclasses set this once at spawn; default 1, doubleMulti bolas get 2.
	/// </summary>
	[HideInInspector]
	public	int		multiplier = 1;

}
