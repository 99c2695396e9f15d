using UnityEngine;
public class GUIPauseBtn : GUIBtn
{
	//Il background oscuro
	public GameObject darkener;
	
	//Azione per quando premiamo il pulsante pausa
	public override void Action()
	{
		//Se siamo in pausa, togliamo la pausa
		if (PauseMaster.instance.paused)
		{
			// Toggles pause and moves the options menu with it, so the menu stays in step with the
			// pause state.
			PauseMaster.instance.Unpause();
			PauseMaster.instance.optionsMenu.MoveOut();
		}
		//Mettiamo pausa
		else
		{
			PauseMaster.instance.Pause();
			PauseMaster.instance.optionsMenu.MoveIn();
		}
	}
}
