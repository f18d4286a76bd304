/*
 * Plays this button's click sound on tap, only while MenuManager.menuManager.sonido is true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CnControls;

public class Pausa : MonoBehaviour {


	AudioSource boton;


	// Use this for initialization
	void Start () {

		boton = GetComponent<AudioSource> ();

			
	}

	public void Tocado() {

		if (MenuManager.menuManager.sonido) {
			boton.Play ();
		}



		

	}



}
