/*
 * A button whose action loads the scene named "Scene".
 */
using UnityEngine;

public class StartGame : GUIBtn {
	public override void Action ()
	{
		Application.LoadLevel("Scene");
	}

}
