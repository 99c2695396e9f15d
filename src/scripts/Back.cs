using UnityEngine;

public class Back : GUIBtn {
	//Prendiamo opzioni
	public GameObject options;
	//L'opzione scelta
	private Options o;

	private void Start()
	{
		o= options.GetComponent<Options>();
	}
	//Se premuto il bottone, attiva il proprio sistema
	public override void Action ()
	{
		//Mette la spunta nel programma delle opzioni per tornare alla home menu
		o.entering = false;
		// Enabling Options runs its Update, which with entering false slides the menu out.
		o.enabled = true;
	}
}
