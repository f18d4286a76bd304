/*
 * Sound on/off button: on start it shows the sprite matching MenuManager's sonido flag, and each
 * tap flips that flag, swaps the sprite to match and saves through guardar2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sonido : MonoBehaviour {
	private AudioSource boton;
	private Image imagen;
	public Sprite on,off;
	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource> ();
		imagen= GetComponent<Image>();
		if (MenuManager.menuManager.sonido) {
			imagen.sprite= on;
		} else{
			imagen.sprite= off;
		}
	}
	public void Tocado(){
		// The click sound plays before the flag flips, so it is heard only when sound is being
		// turned off.
		if (MenuManager.menuManager.sonido) {
			boton.Play();
		}
		if (MenuManager.menuManager.sonido) {
			imagen.sprite= off;
			MenuManager.menuManager.sonido= false;
			MenuManager.menuManager.guardar2();
		} else{
			imagen.sprite= on;
			MenuManager.menuManager.sonido= true;
			MenuManager.menuManager.guardar2();
		}
	}
}
