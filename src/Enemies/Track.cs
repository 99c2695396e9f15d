using UnityEngine;

/// <summary>
/// A lane from start to end. EnemySpawner.Start sets next and prev from array order.
/// </summary>
[System.Serializable]
public class Track
{
	//Inizio traccia
	public Transform start;
	//Fine traccia
	public Transform end;

	//Prossima traccia
	public Track next;
	//Traccia precedente
	public Track prev;
}
