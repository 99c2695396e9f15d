using UnityEngine;

public class ChangeTexture : MonoBehaviour {
	//Texture finale della animazione
	public Material endMaterial;
	//Renderer dove si trova la texture
	public Renderer renderer;

	//Metodo per cambiare la texture
	public void ChangeMaterial()
	{
		// Replaces the current material with endMaterial; nothing here restores the old one.
		renderer.material=endMaterial;
	}
}
