/*
 * A singleton that pauses and resumes every registered Pausable and shows a darkening overlay
 * while paused. New registrations wait in pausablesToAdd and are merged in Update, where destroyed
 * entries are also pruned, so the main list is not changed mid-loop. Pause and Unpause also reach
 * objects still waiting to be merged. The changing flag rejects a nested Pause or Unpause. Losing
 * application focus moves the options menu in and pauses.
 */
using UnityEngine;
using System.Collections.Generic;

public class PauseMaster : MonoBehaviour {

	public static PauseMaster instance;

	public GameObject 	darkener;
	public MoveOptions 	optionsMenu;

	[HideInInspector]
	public  bool paused;

	//Lists so the pausables can used them
	List<Pausable>	pausables;
	List<Pausable>	pausablesToAdd;

	bool changing;

	void Awake()
	{
		instance = this;
		pausables = new List<Pausable>();
		pausablesToAdd = new List<Pausable>();
	}

	void Update()
	{
		if(!changing)
		{
			//Add objects
			for (int i = 0; i < pausablesToAdd.Count; i++) {
				pausables.Add(pausablesToAdd[i]);
			}
			pausablesToAdd.Clear();
			
			//Remove objects
			for (int i = 0; i < pausables.Count; i++) {
				if(pausables[i] == null)
				{
					// Post-decrement removes index i and steps back, so the element that shifts
					// into i is checked too.
					pausables.RemoveAt(i--);
				}
			}
		}
	}

	public void AddPausable(Pausable pausable)
	{
		pausablesToAdd.Add(pausable);
	}

	public void Pause()
	{
		// changing is only true inside these loops, so this catches a Pause called from a
		// Pausable's own callback and ignores it with a log.
		if(changing){Debug.LogError("Pause blocked");return;}
		changing = true;

		for (int i = 0; i < pausables.Count; i++) {
			if(pausables[i] != null)
			{
				pausables[i].Pause();
			}
		}

		for (int i = 0; i < pausablesToAdd.Count; i++)
		{
			pausablesToAdd[i].Pause();
		}

		darkener.renderer.enabled = true;
		
		paused = true;

		changing = false;
	}

	public void Unpause()
	{
		if(changing){Debug.LogError("Unpause blocked");return;}
		changing = true;

		for (int i = 0; i < pausables.Count; i++) {
			if(pausables[i] != null)
			{
				pausables[i].Unpause();
			}
		}

		for (int i = 0; i < pausablesToAdd.Count; i++)
		{
			pausablesToAdd[i].Unpause();
		}

		darkener.renderer.enabled = false;

		paused = false;

		changing = false;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void OnApplicationFocus(bool focusState)
	{
		// Skipping this when already paused means regaining focus leaves the game paused until the
		// player resumes.
		if (!focusState && 	enabled && !paused)
		{
			optionsMenu.InstaMoveIn();
			Pause();
		}
	}
}
