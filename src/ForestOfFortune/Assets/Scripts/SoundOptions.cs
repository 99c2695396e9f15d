using UnityEngine;

public class SoundOptions : MonoBehaviour {

	//Volume will be save in PlayerPrefs as "Volume"

	public Vector3		volSliderStart;
	public Vector3 		volSliderSize;
	public GUISkin		skin;
	public Camera		cam;
	public MuteBtn		muter;

	float	volume;

	// Use this for initialization
	void Start () {
		//Load Volume from file
		volume = PlayerPrefs.GetFloat("Volume", 1);//1 is default to be sure

		// A muted listener keeps its volume; the stored value applies only when unmuted.
		if(!muter.IsMuted())
		{
			AudioListener.volume = volume;
		}

		//Transform to show on gui
		volSliderSize = cam.WorldToScreenPoint(volSliderStart + volSliderSize);
		// From here on, volSliderSize holds a screen-space pixel size, not the world offset set in
		// the Inspector.
		volSliderSize -= cam.WorldToScreenPoint(volSliderStart);
	}
	
	void OnGUI()
	{
		//Set skin
		GUI.skin = skin;

		//Get slider coords
		Vector3 guiPos = cam.WorldToScreenPoint(transform.position + volSliderStart);


		//OnGUI part
		volume = GUI.HorizontalSlider(new Rect(guiPos.x, Screen.height - guiPos.y, volSliderSize.x, -volSliderSize.y), volume, 0f, 1f);
		if(!muter.IsMuted())
		{
			AudioListener.volume = volume;
		}
	}


	//Debug gizmos to get the sliders position
	void OnDrawGizmosSelected()
	{
		Gizmos.DrawLine(transform.position + volSliderStart, transform.position + volSliderStart + volSliderSize);
	}

	void OnDestroy()
	{
		// Saved only on destroy; slider changes live in memory until then.
		PlayerPrefs.SetFloat("Volume", volume);
		PlayerPrefs.Save();
	}
}
