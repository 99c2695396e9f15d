using UnityEngine;

public abstract class GUIBtn:MonoBehaviour
{
	//Azione che vogliamo fare quando premiamo il pulsante
	public abstract void Action();
	//Metodo per fare partire il rumore del bottone e cominciare la azione
	public void Clicked()
	{
		// Stop then Play restarts the click sound. A button without an AudioSource is silent.
		if (audio != null)
		{
			audio.Stop();
			audio.Play();
		}
		Action();
	}
}
