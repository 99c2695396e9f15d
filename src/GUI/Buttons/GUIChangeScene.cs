using UnityEngine;

public class GUIChangeScene : GUIBtn
{
	//Stringa della scena da cambiare
	public string scene;

	//Azine di cambiare la scena
	public override void Action()
	{
		// scene must name a level included in the build.
		Application.LoadLevel(scene);
	}
}
