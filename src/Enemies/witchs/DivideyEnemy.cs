using UnityEngine;

/// <summary>
/// Splits once when a ChainsawBolas leaves its trigger. Until split, TreeKiller hits are ignored
/// unless rpc or beaverHorde is active.
/// </summary>
public class DivideyEnemy : WalkyEnemy {
	//Se il nemico si sdoppia
	private bool divides = true;

	//Se viene colpito da un'ascia
	protected void OnTriggerExit(Collider col)
	{
		//Controlla se è un'ascia
		if (col.GetComponent<ChainsawBolas>() != null)
		{
			//Si divide solo se non si è già diviso e non c'è il potere rpc
			if (divides && col.GetComponent<ChainsawBolas>().powerUp != PowerUpManager.PowerUps.rpc)
			{
				//Mette che è colpito(e nessuno non può colpirlo più)
				divides = false;

				//Crea copia di se stesso
				DivideyEnemy enemy = ((GameObject)Object.Instantiate(this.gameObject)).GetComponent<DivideyEnemy>();
				// The copy is lifted by a quarter of the height. Its divides flag is set below, so
				// it cannot split again.
				enemy.transform.position = this.transform.position + 0.25f * this.transform.localScale.y * Vector3.up;
				enemy.track = this.track;
				enemy.divides = false;

				//Si rimpicciolice
				this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y * 0.75f, this.transform.localScale.z);
				// The copy gets the already shrunk scale, 0.75 of the height, e.g. 2 becomes 1.5.
				enemy.transform.localScale = this.transform.localScale;

				//Gli fact prendere la prossima traccia
				if (track.next != null)
					enemy.SwitchTrack(track.next);
				else
					enemy.SwitchTrack(track);

				// With no prev this one keeps its track. The copy falls back to the current track
				// when there is no next.
				if (track.prev != null)
					this.SwitchTrack(track.prev);

				//Si porta alla posizione della copia
				transform.position = enemy.transform.position;
			}
		}
	}

	//Se il nemico riceve l'impatto
	protected override void OnDeath(TreeKiller killblow)
	{
		//Guardia per far passare solo se si è già diviso oppure c'è il power up
		if (!divides || killblow.powerUp == PowerUpManager.PowerUps.rpc || killblow.powerUp == PowerUpManager.PowerUps.beaverHorde)
		{
			base.OnDeath(killblow);
		}
	}
}
