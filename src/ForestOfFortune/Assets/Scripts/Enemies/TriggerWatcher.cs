/*
 * Tracks the objects on the chosen layers that are inside this trigger, adding them on enter and
 * removing them on exit. IsColliding and the explicit bool conversion report whether any remain.
 * Update prunes entries whose objects have been destroyed, so they stop counting as collisions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TriggerWatcher : Pausable {

	//Collider listing
	public LayerMask	collideLayers;

	[HideInInspector]
	public ArrayList	collidingList;

	void Awake()
	{
		collidingList = new ArrayList();
	}

	public bool IsColliding()
	{
		return collidingList.Count > 0;
	}

	void Update()
	{
		for (int i = 0; i < collidingList.Count; i++) {
			// Unity's overloaded equality makes destroyed objects compare equal to null. Stepping
			// i back rechecks the element that shifted into the removed slot.
			if(((GameObject)collidingList[i]) == null)
			{
				collidingList.RemoveAt(i);
				i--;
			}
		}

		if(Input.GetKeyDown(KeyCode.Q))
		{
			Debug.Log(collidingList.Count);
		}
	}

	void OnTriggerEnter(Collider col)
	{
		// Layer mask test: layer n counts when bit n of collideLayers is set, so layer 8 needs bit
		// 256.
		if((1 << col.gameObject.layer & collideLayers) != 0)
		{
			collidingList.Add(col.gameObject);
		}
	}

	void OnTriggerExit(Collider col)
	{
		if((1 << col.gameObject.layer & collideLayers) != 0)
		{
			collidingList.Remove(col.gameObject);
		}
	}

	public static explicit operator bool (TriggerWatcher watcher) 
	{
		return (watcher.collidingList.Count > 0);
	}
}
