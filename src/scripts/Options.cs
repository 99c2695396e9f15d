using UnityEngine;

/// <summary>
/// Slides menu between outPos and inPos. Start disables it, and Action or Back re-enable it. It
/// turns itself off once the menu is fully in.
/// </summary>
public class Options : GUIBtn
{
	//Posizioni di uscita e di entrata del menu
	public GameObject outPos, inPos;
	public GameObject menu;
	public float movespeed;
	public bool entering;
	public GameObject startgame;

	void Start()
	{
		enabled=false;
	}


	//Se premuto il bottone, attiva il proprio sistema
	public override void Action ()
	{
		entering = true;
		//Guardia di attivazione
		enabled = true;
	}
	void Update () 
	{
		//controlla se deve attivare o meno il menu opzioni
		if (entering)
		{
			//Disattiva le collisioni cosi da non far usare il bottone, in caso di bug o altro
			collider.enabled=false;
			// While entering, this button and the start button lose their colliders, so neither
			// can be pressed mid-slide.
			startgame.collider.enabled=false;
			//Muove il background, introdotto nella scena, verso la posizione di entrata
			menu.transform.position = Vector3.Lerp(
				menu.transform.position, 
				inPos.transform.position, 
				movespeed * Time.deltaTime);
			//Guardia per la posizione finale, e benche non sia uguale lo mette uguale a destinazione
			Vector3 newDist = menu.transform.position - inPos.transform.position;
			// Lerp only approaches the target, so within 0.01 units it snaps and stops.
			if (newDist.magnitude < 0.01f)
			{
				menu.transform.position = inPos.transform.position;
				enabled=false;
			}
		}
		//Se non lo attiva, allora torna alla posizione di prima
		else
		{
			//Muove il background, introdotto nella scena, nella possizione originale
			menu.transform.position=Vector3.Lerp(menu.transform.position, outPos.transform.position, movespeed*Time.deltaTime);


			//Riattiva le collisioni dei bottoni
			collider.enabled=true;
			startgame.collider.enabled=true;
			//Guardia per la posizione finale, e benche non sia uguale lo mette uguale a destinazione
			Vector3 newDist=menu.transform.position - outPos.transform.position;
			if (newDist.magnitude < 0.01f)
			{
				menu.transform.position=outPos.transform.position;
				// On the way out the component stays enabled, so Update keeps lerping toward
				// outPos and re-enabling the colliders every frame.
				enabled=true;
			}

		}
	}
}
