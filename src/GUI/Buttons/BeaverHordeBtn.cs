using UnityEngine;

public class BeaverHordeBtn : GUIBtn
{
	//Componente dello Spawner
	public EnemySpawner spawner;
	//Oggetto Beaver da piazzare dove ci dice lo Spawner
	public GameObject beaver;
	//Richiamata dei castori
	public AudioSource beaverCall;

	//Azione del bottone
	public override void Action ()
	{
		//Guardia per il pulsante se è possibile, se si mette in pausa allora non succede nulla
		if (!PauseMaster.instance.paused)
		{
			//Se c'è la possibilità di usarla
			if (PowerUpManager.instance.beaverHorde)
			{
				//Mettiamo che non possiamo più usarla
				PowerUpManager.instance.beaverHorde = false;
				//Cambiamo il materiale
				renderer.material = PowerUpManager.instance.beaverGrayMat;
				//Facciamo partire la richiamata di castori
				beaverCall.Stop();
				// Stop before Play restarts the call from the beginning on every use.
				beaverCall.Play();
				//Cicliamo tutta la track
				Track t = spawner.tracks[0];
				// Follows next from tracks[0]. The loop stops when next is null, so the last track
				// is handled after it.
				while (t.next != null)
				{
					// Each beaver starts at a track's end and heads toward its start, against the
					// enemies' direction.
					Beaver b = ((GameObject)Instantiate(beaver)).GetComponent<Beaver>();
					//I castori li mettiamo alla fine della track, diretti verso l'inizio
					b.SetStart(t.end.position, (t.start.position-t.end.position).normalized);
					t=t.next;
				}
				//Lo stesso per l'ultima traccia
				Beaver lastBeaver = ((GameObject)Instantiate(beaver)).GetComponent<Beaver>();
				lastBeaver.SetStart(t.end.position, (t.start.position-t.end.position).normalized);
			}
		}
	}
}
