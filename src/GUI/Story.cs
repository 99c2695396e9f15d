using UnityEngine;
/// <summary>
/// While storyOn, the camera lerps toward the board at storypos. Once story and help are both
/// closed, it snaps to the saved start every frame.
/// </summary>
public class Story : GUIBtn {
	//L'array dei fogli in cui c'è scritto la storia del gioco
	public GameObject[] storyBoards;
	//Per tenere conto della posizione della stanza scelta, in come spostarsi
	public int storypos =0;
	//Velocità di spostamento
	public float movespeed;
	//Variabile di controllo se la storia è attiva o meno
	public bool storyOn;
	//Per tenere conto della posizione della camera, e tornarci a fine storia o all'aiuto
	private Vector3 camerapos;
	//Oggetto Help per prendersi il suo componente
	public GameObject help;
	//Compoinente dell'oggetto Help
	private Help h;
	
	void Start()
	{
		h=help.GetComponent<Help>();
		camerapos=Camera.main.transform.position;
	}
	//Se premuto il bottone, attiva il proprio sistema
	public override void Action ()
	{
		//Attiva la storia
		storyOn=true;
	}
	void Update () 
	{
		// Each frame this clears helpOn, and Help.Update clears storyOn in the same way.
		if (storyOn==true)
		{
			//Disattiva aiuto
			h.helpOn=false;
			//Muove la camera verso il foglio della storia selezionato
			if(storypos<storyBoards.GetLength(0))
				Camera.main.transform.position=Vector3.Lerp(Camera.main.transform.position, new Vector3(storyBoards[storypos].transform.position.x,storyBoards[storypos].transform.position.y,Camera.main.transform.position.z), movespeed*Time.deltaTime);
		}
		//Se storia non è attiva e nontura l'aiuto allora torniamo nella posizione originale della camera
		else if (h.helpOn==false)
		{
			// Runs every frame while both are closed, pinning the camera to the saved spot.
			Camera.main.transform.position=camerapos;
		}
	}
}
