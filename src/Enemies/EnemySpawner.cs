using UnityEngine;

/// <summary>
/// Spawns weighted random enemies on random tracks. The rate steps up periodically, with easier
/// spells in between. Also charges lives for enemies reaching laneEnd.
/// </summary>
public class EnemySpawner : Pausable
{
	//Array delle tracce
	public Track[] tracks;
	//Array dei nemici che può spawnare
	public SpawnAux[] enemies;
	//Bidimensionale poichè possiamo mettere i nemici qua, e non devono stare in una prefab
	[System.Serializable]
	public class SpawnAux
	{
		public GameObject enemy;
		/// <summary>
		/// A weight of zero never gets this entry picked.
		/// </summary>
		public int weight;
	}

	/// <summary>
	/// Spawns per second. The wait between spawns is 1/spawnRate, e.g. 2 gives 0.5 s.
	/// </summary>
	public float spawnRate;
	//Quanto rapidamente spawna dopo che è diventato più difficile
	public float easierSpawnRate = 0.5f;
	//Trigger alla fine per far diminuire le vite
	public TriggerWatcher laneEnd;
	//Ogni volta che il tempo da spawnare arriva a questo numero in secondi,
	//lo spawnare diventa piu' frequente di quanto lo spawnare poi ritorna ad essere minore
	public float getHarderRate;
	//Quanto aggiunge questo al spawn rate
	public float getHarderSpawnAdd;
	//Quanto tempo rimarà easier
	public float easierPauseTimeCap;
	//Per casite
	public HouseLives house;
	//Tempo da quando è difficile, fino a quando non si riprende
	private float harderTime;
	//Se aspetta ad aumentare lo spawn rate di nuovo
	private bool easierWait=false;
	//Tempo da quando è spawnato l'ultimo
	private float spawnTime;
	//Utilizzato per generare i nemici a caso
	private int maxWeight;
	/// <summary>
	/// maxWeight is the sum of the weights. Tracks are chained in array order, so next and prev
	/// follow the array.
	/// </summary>
	protected override void Start ()
	{
		base.Start();
		//Calcolo il peso totale, per dopo sapere come fare per pescarlo(indice di enemies)
		maxWeight=0;
		foreach (SpawnAux enemy in enemies)
		{
			maxWeight+=enemy.weight;
		}
		//Calcola le traccie
		for (int i=0; i<tracks.GetLength(0); i++)
		{
			//Poni la traccia seguente
			if (i+1 < tracks.GetLength(0))
				tracks[i].next=tracks[i+1];
			else
				tracks[i].next=null;
			//Poni la traccia precedente
			if (i > 0)
				tracks[i].prev=tracks[i-1];
			else
				tracks[i].prev=null;
		}
	}
	void Update ()
	{
		//Se non è attivo easier aspetta e il tempo del harder è maggiore o uguale a il tempo di diventare difficile
		if (easierWait==false && harderTime>=getHarderRate)
		{
			harderTime-=getHarderRate;
			// Each step raises spawnRate for good. easierSpawnRate then applies until harderTime
			// reaches easierPauseTimeCap.
			spawnRate+=getHarderSpawnAdd;
			easierWait=true;
		}
		//Altrimenti se c'è easier e il tempo di diventare harder è maggiore o uguale al tempo massimo di attesa, rimettiamo a zero
		else if (easierWait==true && harderTime>=easierPauseTimeCap)
		{
			harderTime=0;
			easierWait=false;
		}
		//Piu tempo è passato, più è difficile con questo aggiornamento
		harderTime+=Time.deltaTime;
		//Se non easier e il tempo dello spawn è maggiore o uguale a 1 fratto la frequenza dello sapwn
		//Oppure easier e il tempo dello spawn è maggiore o uguale a 1 fratto la frequenza di easy
		if ((!easierWait && spawnTime >= 1/spawnRate) || (easierWait && spawnTime >= 1/easierSpawnRate))
		{
			// Subtracting the interval instead of zeroing keeps this frame's leftover time, so the
			// average rate holds.
			spawnTime-=1/(easierWait?easierSpawnRate:spawnRate);
			//Scegliamo un nemico random in base ai pesi
			int randomEnemy = Random.Range(1,maxWeight+1);
			int i=0;
			//Questo serve per scegliere l'indice del nemico a seconda del numero random, e del massimo peso numerico
			while (randomEnemy > 0)
			{
				randomEnemy-=enemies[i].weight;
				i++;
			}
			// The loop leaves i one past the chosen entry.
			i--;
			//Sta spawnando
			GameObject go = ((GameObject)Instantiate(enemies[i].enemy));
			//Prende il componente di Enemy e fa in modo che vada in Start (come se fosse in End)
			go.GetComponent<Enemy>().SetTrack(tracks[Random.Range(0,tracks.GetLength(0))]);
		}
		//Aggiorna lo spawn timer
		spawnTime+=Time.deltaTime;
		//Se c'è il trigger del traguardo
		if (laneEnd)
		{
			//Ciclamo tutti i valori presenti del laneEnd
			for (int i=0; i<laneEnd.collidingList.Count; i++)
			{
				// After Destroy(enemy) the GameObject can stay listed. On later frames this
				// returns null and is skipped, so lives are not removed twice.
				Enemy enemy=((GameObject)laneEnd.collidingList[i]).GetComponent<Enemy>();
				//Se non è un nemico lo saltiamo
				if (enemy == null)
				{
					continue;
				}
				//Togliamo life
				ScoreLifeManager.instance.RemoveLives(enemy.damage);
				//Se c'è posto nella casa lo mettiamo lì e gli togliamo il componente nemico
				if (house.usedSpace<house.treePlaces.GetLength(0))
				{
					// House places fill in order, and usedSpace counts the filled ones.
					enemy.transform.position=house.treePlaces[house.usedSpace].transform.position;
					house.usedSpace++;
					// Only the Enemy component is removed, so the body stays parked at the house
					// place.
					Destroy(enemy);
				}
				//Altrimenti lo distruggiamo
				else
				{
					Destroy(enemy.gameObject);
				}
			}
		}
	}
	void OnDrawGizmosSelected ()
	{
		if (tracks != null)
		{
			//Facciamo in modo che sia possibile vedere le tracce nella scena
			for (int i = 0; i < tracks.GetLength(0); i++)
			{
				Gizmos.DrawLine(tracks[i].start.position, tracks[i].end.position);
			}
		}
	}
}
