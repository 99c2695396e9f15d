/*
 * Holds a set of tree place objects and draws a unit wire cube at each one in the editor scene
 * view.
 */
using UnityEngine;

public class HouseLives : MonoBehaviour {
	public GameObject[] treePlaces;
	[HideInInspector]
	public int usedSpace;

	void OnDrawGizmos()
	{
		if(treePlaces != null)
		{
			for (int i = 0; i < treePlaces.GetLength(0); i++) {
				Gizmos.DrawWireCube(treePlaces[i].transform.position, Vector3.one);
			}
		}
	}

}
