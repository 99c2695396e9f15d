using UnityEngine;

public class MuteBtn : GUIBtn
{

	public Material mutedMat;
	public Material notMutedMat;

	//Se è muto o meno
	private bool isMuted;

	/// <summary>
	/// Restores the saved choice under the key Mute, where 1 means muted. When unmuted,
	/// AudioListener.volume is left as it was.
	/// </summary>
	void Awake()
	{
		//Grazie a Player Pref da un valore 0, e se è diverso allora è muted il programma
		//Prende dai valori salvati anche se questo gioco viene riaperto dopo
		isMuted = PlayerPrefs.GetInt("Mute", 0) == 1;
		//Se non muted mette quei materiali, se muted mette l'altro materiale
		renderer.material = !isMuted ? notMutedMat : mutedMat;
		//Se muted allora sentiamo nulla
		if (isMuted)
		{
			AudioListener.volume = 0.0f;
		}
	}
	public bool IsMuted()
	{
		return isMuted;
	}
	public override void Action()
	{
		//Inverte se è muted
		isMuted = !isMuted;
		//Stessa cosa sopra
		renderer.material = !isMuted ? notMutedMat : mutedMat;
		if (isMuted)
		{
			AudioListener.volume = 0.0f;
		}
		else
		{
			AudioListener.volume = 1.0f;
		}
	}
	/// <summary>
	/// Saved only on destroy, so the choice carries across scene loads and restarts.
	/// </summary>
	void OnDestroy()
	{
		//Setta il booleano, perciò semplice bool, + faccio in modo che lo salvi file
		PlayerPrefs.SetInt("Mute", !isMuted ? 0 : 1);
		PlayerPrefs.Save();
	}

}
