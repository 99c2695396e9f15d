using UnityEngine;

/// <summary>
/// Opening help swaps the board at helpPos with story board 0. Closing swaps them back. The camera
/// lerps to the board at helpPos.
/// </summary>
public class Help : GUIBtn {
	//L'array dei fogli in cui c'è scritto l'aiuto per il gioco
	public GameObject[] helpBoards;
	//Per tenere conto della posizione dei fogli di aiuto e il loro spostamento
	public int helpPos = 0;
	public float movespeed;
	//Controlla se l'aiuto è attivo o meno
	public bool helpOn;
	//Per tenere conto della posizione iniziale della camera che si sposterà per vedere i fogli
	private Vector3 camerapos;
	//Contiene la posizione iniziale del foglio dell'aiuto
	private Vector3 originalPos;
	//L'oggetto story per prendere il suo componente
	public GameObject story;
	//Componente di story
	private Story s;
	//Variabile per tenere conto se il foglio della storia è tornato in posizione iniziale o meno, per sapere poi se farlo e permettere cosi la corretta visione dell'aiuto
	private bool backInPlace = true;
	
	void Start()
	{
		s=story.GetComponent<Story>();
		// Saves the place of the board at the starting helpPos, which Update swaps back to on
		// close.
		originalPos=helpBoards[helpPos].transform.position;
		camerapos=Camera.main.transform.position;
	}
	//Se premuto il bottone, attiva il proprio sistema
	public override void Action ()
	{
		//Attiva l'aiuto
		helpOn=true;
		//Prende la posizione del foglio sul quale è scritto la storia e lo fa spostare sul foglio dev'è scritto l'aiuto
		helpBoards[helpPos].transform.position=s.storyBoards[0].transform.position;
		//Mette la posizione del foglio sulla quale era scritto l'aiuto nella posizione originale della storia
		s.storyBoards[0].transform.position=originalPos;
		//Storia non è più al sua posizione originale
		backInPlace=false;
	}

	void Update () 
	{
		// movespeed*Time.deltaTime is the fraction of the gap closed per frame, e.g. 5 at 60 fps
		// is about 8%. Lerp clamps it at 1. A helpPos past the last board just stops the camera.
		if (helpOn==true)
		{
			//Disattiva la storia se l'aiuto viene chiamato
			s.storyOn=false;
			//Usa la posizione del foglio dev'è scritto l'aiuto per spostare la camera verso di esso
			if(helpPos<helpBoards.GetLength(0))
				Camera.main.transform.position=Vector3.Lerp(Camera.main.transform.position, new Vector3(helpBoards[helpPos].transform.position.x,helpBoards[helpPos].transform.position.y,Camera.main.transform.position.z), movespeed*Time.deltaTime);
		}
		//Se l'aiuto non è attivo fa ritornare alla posizione originale la camera, solo se non è a quella posizione e se il foglio della storia è a quella posizione abitata
		else if (backInPlace==false)
		{
			// ReturnButton clears helpOn and resets helpPos to 0 together, so this swaps back the
			// first board.
			Camera.main.transform.position=camerapos;
			s.storyBoards[0].transform.position=helpBoards[helpPos].transform.position;
			helpBoards[helpPos].transform.position=originalPos;
			backInPlace=true;
		}
	}
}
