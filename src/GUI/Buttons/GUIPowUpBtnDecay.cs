using UnityEngine;

public class GUIPowUpBtnDecay : Pausable
{
	//Tempo di vita, dopo il quale sparisce
	public float lifeTime=2;

	void Update()
	{
		//Sottraimo il tempo che passa
		lifeTime-=Time.deltaTime;
		//Se siamo quasi giunti alla fine, facciamo l'animazione di lampeggio
		if (lifeTime<0.5f)
		{
			// Toggles every frame in the last half second, so the blink rate follows the frame
			// rate.
			gameObject.renderer.enabled=!gameObject.renderer.enabled;
		}
		//Se siamo giunti devo evitare bug di negativo e distruggiamo questo gameobject
		if (lifeTime <= 0)
		{
			Destroy(gameObject);
		}
	}
}
