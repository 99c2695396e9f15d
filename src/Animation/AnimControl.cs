using UnityEngine;

/// <summary>
/// Plays legacy Animation clips by an alias: animName is the name callers pass, and animRealName is
/// the clip's name on the Animation component.
/// </summary>
public class AnimControl : MonoBehaviour {
	//L'array dove si prende le animazioni, e per ognuna c'è una istanza di una classe che ha l'animazione finta e quella reale
	public AnimPseudonim[] animations;

	//Classe delle animazioni, dove c'è l'animazione reale e quella finta
	[System.Serializable]
	public class AnimPseudonim
	{
		public string animRealName;
		public string animName;
	}
	
	//Metodo per attivare la animazione, passandoci la sua animazione finta
	public void StartAnimation(string animName)
	{
		// -1 means not found. The loop stops at the first match, so a later entry with the same
		// animName is never used.
		int n = -1;
		//Prende l'indice dell'animazione, se è presente
		for (int i = 0; i < animations.GetLength(0); i++)
		{
			if (animations[i].animName == animName)
			{
				n = i;
				break;
			}
		}
		//Se è presente lo mette nello slot dell'animazione e lo fa partire
		if (n != -1)
		{
			animation.clip = animation.GetClip(animations[n].animRealName);
			animation.Play();
		}
		//Altrimenti log error dicendo che non c'è animazione
		else
		{
			Debug.LogError(animName + " not present in "+name);
		}
	}
}
