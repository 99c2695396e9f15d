using UnityEngine;
/// <summary>
/// Shown only on the last page of story or help. Pressing it closes both and resets both indices.
/// </summary>
public class ReturnButton : GUIBtn
{
	//Prende gli oggetti story e help, dove sono scrisi i loro componenti
	public GameObject story;
	public GameObject help;
	public MeshRenderer mr;
	//Copmponenti dei gameobject
	private Story s;
	private Help h;

	//Variabile che indica se può essere premuto o meno il bottone(se si segue il primo foglio
	private bool end=true;

	private void Start()
	{
		s=story.GetComponent<Story>();
		h=help.GetComponent<Help>();
	}
	//Se premuto il bottone aggiorna la posizione dei due items a seconda di quale foglio siamo(storia o aiuto)
	public override void Action()
	{
		// With both flags cleared, Help.Update swaps the boards back and Story.Update restores the
		// camera.
		s.storyOn=false;
		h.helpOn=false;
		s.storypos=0;
		h.helpPos=0;
	}
	void Update()
	{
		//Se i due items sono spostati allora il bottone è attivo
		if (s.storyOn==true && end==true || h.helpOn==true && end==true)
		{
			// Here end means last page, the opposite sense from NextButton.
			collider.enabled = true;
			mr.enabled = true;
		}
		//Altrimenti il bottone non è attivo
		else
		{
			collider.enabled=false;
			mr.enabled=false;
		}
		//Se la storia è attiva lo sarà anche il bottone per colpire
		if (s.storyOn==true)
		{
			//A seconda di quale stanza selezioniamo, se siamo all'ultima stanza il bottone è attivo
			if (s.storypos==s.storyBoards.GetLength(0)-1)
			{
				end=true;
			}
			else
			{
				end=false;
			}
		}
		//Altrimenti se l'aiuto è attivo fa la stessa cosa
		else if (h.helpOn==true)
		{
			if (h.helpPos==h.helpBoards.GetLongLength(0)-1)
			{
				end=true;
			}
			else
			{
				end=false;
			}
		}
	}
}
