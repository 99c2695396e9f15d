using UnityEngine;

/// <summary>
/// Loads the scene named Credits, which must be included in the build.
/// </summary>
public class Credits : GUIBtn {
	//Se premuto il bottone, attiva il proprio sistema
	public override void Action ()
	{
		//Carica la scena dei crediti
		Application.LoadLevel("Credits");
	}
}
