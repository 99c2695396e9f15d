using UnityEngine;

/// <summary>
/// Loads the scene named ScoreMenu, which must be included in the build.
/// </summary>
public class MenuScore : GUIBtn {
	//Se premuto il bottone, attiva il proprio sistema
	public override void Action ()
	{
		//Carica la scena dei punteggi
		Application.LoadLevel("ScoreMenu");
	}
}
