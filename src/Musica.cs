/*
 * Toggles the music setting on MenuManager.menuManager and shows it as the on or off sprite on
 * this object's Image. A click plays only when sound is enabled, and guardar2 is called after
 * every flip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CnControls;

public class Musica : MonoBehaviour {

	AudioSource boton;
	 Image imagen;
		public Sprite on;
		public Sprite off;

	// Use this for initialization
	void Start () {

		boton = GetComponent<AudioSource> ();
		imagen = GetComponent<Image> ();

		// Start syncs the icon with the stored flag so it is right when the scene opens.
		if (MenuManager.menuManager.musica) {
			imagen.sprite = on;
		} else {
			imagen.sprite = off;
		}

			
	}

	public void Tocado() {

		if (MenuManager.menuManager.sonido) {
			boton.Play ();
		}

			
		if (MenuManager.menuManager.musica) {
			imagen.sprite = off;
			MenuManager.menuManager.musica = false;
				MenuManager.menuManager.guardar2 ();

		} else {
			imagen.sprite = on;
			MenuManager.menuManager.musica = true;
				MenuManager.menuManager.guardar2 ();
			}




		}
		

}
