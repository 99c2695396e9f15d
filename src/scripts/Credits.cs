using UnityEngine;

public class Credtis : GUIBtn {
	//Se premuto il bottone, attiva il proprio sistema
	public override void Action ()
	{
		//Carica la scena dei crediti
		Application.LoadLevel("Credits");
	}
}
