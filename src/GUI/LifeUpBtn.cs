using UnityEngine;

/// <summary>
/// Adds life lives and destroys itself, so it works once.
/// </summary>
public class LifeUpBtn : GUIBtn
{
	//Punteggio vita da aggiungere
	public int life;

	//Azione del pulsante
	public override void Action()
	{
		//Aggiungiamo i punti alla vita
		ScoreLifeManager.instance.AddLives(life);
		//Ce ne distruggiamo
		Destroy(gameObject);
	}
}
