using UnityEngine;

/// <summary>
/// Non-beaver powers hand this object to PowerUpManager and strip the decay and this script, so it
/// neither expires nor reacts to clicks again.
/// </summary>
public class GUIPowUpBtn : GUIBtn
{
	//Enumerazione di potere
	public PowerUpManager.PowerUps power;

	//Metodo da richiamare quando per la prima volta premiamo il bottone
	public override void Action()
	{
		//Se il nostro potere non è quello dei castori usiamo questo metodo
		if (power != PowerUpManager.PowerUps.beaverHorde)
		{
			//Chiamiamo nel PowerUpManager che quel determinato potere è attivo, mandandogli il bottone
			PowerUpManager.instance.SetPower(this.gameObject, power);
			//Distruggiamo questo componente
			Destroy(GetComponent<GUIPowUpBtnDecay>());
			//Ce ne autodistruggiamo 
			Destroy(this);
			//Rimettiamo il mesh renderer, cosi non farà l'animazione blink quando scade
			gameObject.renderer.enabled=true;
		}
		//Altrimenti se siamo castori, allora usiamo questa funzione
		else
		{
			//Passiamo a PowerUpManager il potere e facciamolo distruggere
			PowerUpManager.instance.SetPower(power);
			// beaverHorde uses the other SetPower overload, and the button is destroyed.
			Destroy(this.gameObject);	
		}
	}
}
