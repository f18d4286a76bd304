/*
 * Plays the attached button sound when Tocado is called, but only if MenuManager's sound flag is
 * on. It performs no other action.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cerrar : MonoBehaviour {
	
	AudioSource boton;

	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource>();
	}
	
	public void Tocado(){
		if (MenuManager.menuManager.sonido) {
			boton.Play();
		}
	}
}
