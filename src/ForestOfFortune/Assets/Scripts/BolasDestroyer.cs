/*
 * Destroys any object carrying a TreeKiller component when it enters this trigger.
 */
using UnityEngine;

public class BolasDestroyer : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.GetComponent<TreeKiller>() != null)
		{
			Destroy(col.gameObject);
		}
	}
}
