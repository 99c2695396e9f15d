using UnityEngine;

/// <summary>
/// Base for enemies that run along a Track from start toward end. Subclasses supply Move, and a
/// TreeKiller hit goes through OnDeath.
/// </summary>
public abstract class Enemy : AnimatedPausable
{
	//Velocità orizzontale
	public float speedH=3;
	//Velocità verticale caduta
	public float deathSpeedV=1;
	//Tempo dopo la morte
	public float afterDeathWait=0.5f;
	//Profondità a cui cade
	public float depthAfterDeath=-5;
	//Dati score, danno, e chance di creare power up
	public int baseScore;
	public int damage = 5;
	public int powerUpChance = 5;
	//Se vivo
	[HideInInspector]
	public bool alive=true;
	//Se blocca lo sparo(es: witch è true)
	public bool blocksShot;
	//Trigger Per il più vicino
	public TriggerWatcher front;
	//Track in cui sta
	[HideInInspector]
	public Track track;
	//Direzione verso cui sta guardando
	protected Vector3 direction;
	//Tempo di attesa dopo la morte prima di cadere
	private float deathTime;
	//Se sta cambiando corsia
	private bool changingLane=false;
	//Destinazione
	private Vector3 lineChangeDestiny;
	//Velocità orizzontale reale
	private float realSpeedH;
	/// <summary>
	/// realSpeedH keeps the configured speed, so speedH can go back to it after following a slower
	/// enemy ahead.
	/// </summary>
	protected override void Start ()
	{
		base.Start();
		//Mette velocità orizzontale reale
		realSpeedH = speedH;
	}
	//Metodo in cui ogni figlia prende la posizione dello spawn (come se fosse End)
	public void SetTrack(Track track)
	{
		//Setta la track perchè la sappiamo alla fine
		this.track=track;
		//Setta la traccia e la posuizione di Start della traccia
		transform.position=track.start.position;
		//calcola la direzione che avrà durante lo spostamento
		direction= (track.end.position - track.start.position).normalized;
	}
	/// <summary>
	/// Called every Update while alive. Implementations read direction and speedH.
	/// </summary>
	protected abstract void Move ();
	protected virtual void Update ()
	{
		//Se vivo
		if (alive)
		{
			//Controlla se c'è qualcuno davanti
			try
			{
				// If collidingList is empty, indexing it throws; the catch below then leaves
				// speedH as it was for this frame.
				if ((bool)front)
				{
					Enemy enemy = ((GameObject)front.collidingList[0]).GetComponent<Enemy>();
					//Se è un nemico, prende la sua velocità perchè potrebbe cambiare noi
					if (enemy != null)
					{
						// Runs 0.1 slower than the enemy ahead (e.g. 3 becomes 2.9), so it drifts
						// back instead of pushing into it.
						speedH=enemy.speedH - 0.1f;
					}
					else
					{
						speedH=realSpeedH;
					}
				}
				else
				{
					speedH=realSpeedH;
				}
			}
			//Caso di crash per non avere il componente
			catch (System.Exception) {}
			//Se sta cambiando corsa
			if (changingLane)
			{
				//Guarda se a circa la posizione di arrivo
				if (Mathf.Abs(lineChangeDestiny.x - transform.position.x) < 0.1f)
				{
					// Arrival checks only x and z within 0.1, so the height of a jumping enemy
					// does not block the end of a lane change.
					if (Mathf.Abs(lineChangeDestiny.z - transform.position.z) < 0.1f)
					{
						//Cambia la direzione, si ferma di cambiare la corsia e torna la direzione a zero perchè abbiamo finito il cambiamento
						direction= (track.end.position - transform.position).normalized;
						changingLane=false;
						// Vector3.zero stands for no destination, and OnDrawGizmos tests for it.
						lineChangeDestiny=Vector3.zero;
					}
				}
			}
			//Fa in modo che si sposti
			Move();
		}
		//Se non vivo
		else
		{
			//Se il tempo di morte è a 0
			if (deathTime <= 0)
			{
				//Fa cadere di sotto
				transform.position+=Vector3.down * deathSpeedV * Time.deltaTime;
				//Se è minore della profondità a cui cade
				if (transform.position.y<=depthAfterDeath)
				{
					//Distrutto il gameobject
					Object.Destroy(this.gameObject);
				}
			}
			//Altrimenti lo attende per finire l'animazione
			else
			{
				// deathTime holds the death animation length plus afterDeathWait. Falling starts
				// only when it reaches zero.
				deathTime -= Time.deltaTime;
			}
		}
	}
	/// <summary>
	/// A blocking enemy absorbs one hit unless rpc or beaverHorde is active. Clearing blocksShot
	/// makes the next hit a kill. Score uses the multiplier before its increment, and doubleMulti
	/// adds a second increment.
	/// </summary>
	protected virtual void OnDeath(TreeKiller killblow)
	{
		//Se non possiamo colpirlo e non c'è potere attivo allora lo blocco
		if (blocksShot && killblow.powerUp != PowerUpManager.PowerUps.rpc && killblow.powerUp != PowerUpManager.PowerUps.beaverHorde)
		{
			//Distruggiamo l'ascia e lo settiamo come inattivo
			Destroy(killblow.gameObject);
			blocksShot = false;
			//Attiviamo l'animazione del blocco
			anim.SetBool("Blocked", true);
		}
		else
		{
			//Mettiamo che è morto
			alive = false;
			//Attiviamo l'animazione della morte
			anim.SetBool("Dead", true);
			//Facciamo settare il tempo della animazione piu il tempo di attesa
			deathTime = anim.GetCurrentAnimatorStateInfo(0).length + afterDeathWait;
			//Facciamo cadere la cosa e lasciare che esca fuori dallo schermo
			rigidbody.isKinematic=true;
			// Kinematic stops physics from moving the body. A trigger collider lets it sink
			// through the ground while Update lowers it.
			collider.isTrigger=true;
			//Animazione del punteggio e del aumento del multi
			GUIListener.instance.PutText(killblow.multiplier+"x"+baseScore, Camera.main.WorldToScreenPoint(killblow.transform.position), 1);
			//Se abbiamo il power up beavershord allora riduciamo score a metà
			if (killblow.powerUp == PowerUpManager.PowerUps.beaverHorde)
			{
				// Halved after PutText, so the floating text still shows the full score. Integer
				// division drops the remainder, e.g. 15 becomes 7.
				baseScore/=2;
			}
			//Aumentiamo il punteggio e il multi
			ScoreLifeManager.instance.AddScore(baseScore * killblow.multiplier++);
			//Chance che compaia un power up
			if (Random.Range(0,100)<powerUpChance)
			{
				// Integer Random.Range(0,100) gives 0 to 99, so powerUpChance is a percentage: 5
				// means 5 in 100.
				GUIListener.instance.PutPowerUp(Camera.main.WorldToScreenPoint(transform.position));
			}
			//Se c'era il power up che il raggio dia un multi in più 
			if (killblow.powerUp == PowerUpManager.PowerUps.doubleMulti)
				killblow.multiplier++;
		}
	}
	/// <summary>
	/// Returns a neighbouring track, chosen at random when both exist. With no neighbours at all it
	/// returns null.
	/// </summary>
	protected Track SelectTrack()
	{
		//Mette la corrente
		Track ret = track;
		//Se sia il prossimo che il precedente, allora scegliamo a caso
		if (track.next != null && track.prev != null)
		{
			// Integer Random.Range(0,2) gives 0 or 1, so each side has even odds.
			ret = Random.Range(0,2)==1?track.next:track.prev;		
		}
		//Se non c'è il prossimo allora lo facciamo rimanere nel precdente
		else if (track.next == null)
		{
			ret = track.prev;
		}
		//Se non c'è il precedente allora lo facciamo avanzare nel prossimo
		else if (track.prev == null)
		{
			ret = track.next;
		}
		return ret;
	}
	protected void SwitchTrack()
	{
		SwitchTrack(SelectTrack());
	}
	/// <summary>
	/// The target sits on the new track at the distance already covered on the old one plus 3, so
	/// the enemy cuts forward diagonally. For example, 4 units in puts it 7 units from the new
	/// start.
	/// </summary>
	protected void SwitchTrack(Track nextTrack)
	{
		//Mette che sta cambiando
		changingLane=true;
		//Piazza la destinazione circa a 3 metri nella nuova traccia scelta, dalla posizione di partenza
		lineChangeDestiny=(nextTrack.end.position - nextTrack.start.position).normalized * (Vector3.Distance(track.start.position, transform.position) + 3) + nextTrack.start.position;
		//Cambiamente la direzione verso dove sta andando
		direction=(lineChangeDestiny - transform.position).normalized;
		// track changes last, because the destination above measures progress along the old track.
		track=nextTrack;
	}
	//Se viene colpito da qualcosa nel singolo collider quadrato
	private void OnTriggerEnter (Collider col)
	{
		//Se è in vita e viene colpito da un'ascia
		if (alive && col.gameObject.GetComponent<TreeKiller>()!= null)
		{
			//Viene chiamata la fuznione OnDeath
			OnDeath(col.gameObject.GetComponent<TreeKiller>());
		}
	}
	/// <summary>
	/// Shows the pending lane-change target in the editor, only while one is set.
	/// </summary>
	private void OnDrawGizmos()
	{
		if (lineChangeDestiny != Vector3.zero)
		{
			Gizmos.color = Color.cyan;
			Gizmos.DrawLine(transform.position, lineChangeDestiny);
		}
	}
}
