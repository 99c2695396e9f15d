using UnityEngine;

/// <summary>
/// Singleton assigned in Start. Callers that run before it see a null instance.
/// </summary>
public class GUIListener : MonoBehaviour
{
	//Un "instance" del programma che, essendoci un solo GUIListener, ce lo rende accessibile in tutti i programmi
	public static GUIListener instance;

	//Fraziona lo schermo, per decidere quando posso cliccare e cosa
	public const float screenFraction=15.0f;
	//Posizione di inzio e fine dello schermo
	public GameObject GUI00Pos;
	public GameObject GUI11Pos;
	//Array delle icone del power up
	public GameObject[] powUpButtons;
	//Testo prefab per indicare la punteggio per quando ricevi moneta
	public TextMesh textPrefab;

	//Variabile che salva la posizione dove abbiamo premuto con il mouse
	private Vector3 clickStart;

	/// <summary>
	/// Places GUI00Pos at the screen's bottom-left and GUI11Pos at the top-right in world space,
	/// then drops local z. GUI11Pos ends up as the view's span relative to GUI00Pos.
	/// </summary>
	void Start()
	{
		//Mettiamo questo programma instance
		instance=this;
		//Prendiamo la posizione GUI in base all'instance che pero ci da una posizione Z>0 che non vogliamo
		GUI00Pos.transform.position=camera.ScreenToWorldPoint(Vector3.zero);
		//Toliamo la posizione Z, n caso che >0
		GUI00Pos.transform.localPosition-=GUI00Pos.transform.localPosition.z * Vector3.forward;

		//Come sopra ma per la GUI11Pos
		GUI11Pos.transform.position=camera.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
		// This must come after GUI00Pos's z fix, because the next step subtracts GUI00Pos's local
		// position.
		GUI11Pos.transform.localPosition-=GUI11Pos.transform.localPosition.z * Vector3.forward;
		//Riportiamo il GUI11Pos a zero, con un trucco matematico sottraendo il GUI00pos
		GUI11Pos.transform.localPosition-=GUI00Pos.transform.localPosition;
	}

	void Update()
	{
		//Se il tasto Esc è premuto, allora chiamiamo la funzione OnFocus con falso, per mettere pausa
		if (Input.GetKey(KeyCode.Escape))
		{
			// GetKey is true on every frame the key is held. Without a PauseMaster, Escape quits
			// instead of pausing.
			if (PauseMaster.instance != null)
				PauseMaster.instance.OnApplicationFocus(false);
			//Caso valido wed, forse non ce ne sarà il caso, ma se non ci troviamo in caso di Pause Master
			else
				Application.Quit();
		}
		//Se premiamo il pulsante del mouse
		if (Input.GetMouseButtonDown(0))
		{
			// The press position is kept so the release can tell a tap from a drag.
			clickStart=Input.mousePosition;
		}
		//Se rilasciamo il pulsante del mouse
		if (Input.GetMouseButtonUp(0))
		{
			//Guardiamo se lo premiamo quasi nello stesso punto, cosi sappiamo se abbiamo creato una riga oppure un semplice clic e distanza minima
			clickStart=Input.mousePosition-clickStart;
			// clickStart now holds the drag vector, not the start point.
			float distance = clickStart.magnitude;

			RaycastHit hit;
			// A tap is a drag shorter than 1/15 of the screen diagonal. At 1920x1080 that is about
			// 147 pixels.
			Vector2 screenTotalSize= new Vector2(Screen.width,Screen.height);
			//Se è un click, e se con il raggio esca uno scontro con qualsiasi distanza
			//e se abbiamo colpito un bottone allora lo premiamo
			if (distance < screenTotalSize.magnitude / screenFraction && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity) && hit.collider.gameObject.GetComponent<GUIBtn>() != null)
			{
				// Only the nearest hit counts. If it has no GUIBtn, nothing is pressed, even with
				// a button behind it.
				hit.collider.gameObject.GetComponent<GUIBtn>().Clicked();
			}
		}
	}
	//Metodo per mettere il testo sullo schermo, passandogli il testo,la posizione, e per quanto tempo dura
	public void PutText(string text, Vector3 screenPos, float time)
	{
		//Facciamo un istanza del testo
		TextMesh txt = ((TextMesh)Instantiate(textPrefab));
		//Mettiamo il testo
		txt.text=text;
		//Mettiamo il tempo
		txt.gameObject.GetComponent<TimeExpiration>().timeCap=time;
		//Facciamo in modo che rimanga nella GUI del parent questa istanza del testo
		txt.transform.parent=transform.parent;
		//Facciamo in modo che rimanga nella GUI, utilizzando la posizione in screen della GUI inidizzo piu la posizione in percentuale
		txt.transform.localPosition=GUI00Pos.transform.localPosition + new Vector3(GUI11Pos.transform.localPosition.x*screenPos.x/Screen.width, GUI11Pos.transform.localPosition.y*screenPos.y/Screen.height, 0);
	}
	//Metodo per piazzare un bottone per il power up random
	public void PutPowerUp(Vector3 screenPos)
	{
		//Autmaticamente ne creiamo uno
		GameObject button = ((GameObject)Instantiate(powUpButtons[Random.Range(0,powUpButtons.GetLength(0))]));
		//E come sopra facciamo di fare rimanere nella camera questo bottone
		button.transform.parent=transform.parent;
		// Same mapping as PutText: the pixel fraction of the screen times GUI11Pos's local span,
		// offset from GUI00Pos. For example, x 480 of 1920 lands a quarter across.
		button.transform.localPosition=GUI00Pos.transform.localPosition + new Vector3(GUI11Pos.transform.localPosition.x*screenPos.x/Screen.width, GUI11Pos.transform.localPosition.y*screenPos.y/Screen.height, 0);
	}
}
