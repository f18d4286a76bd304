/*
 * Plays the click sound if enabled, waits one clip length so it can finish, then loads the
 * 1Jugador scene.
 */
using UnityEngine;
using System.Collections;

public class SelecEnemigo1pMode : MonoBehaviour {
	// Private
	private AudioSource boton;
		
	void Start () {
		boton = GetComponent<AudioSource>(); // Esto es para el sonido del botón	
	}

	public void Tocado() {
		StartCoroutine(CargaNivel());
	}
	
	IEnumerator CargaNivel () {
		if (MenuManager.menuManager.sonido) {
			boton.Play (); 
		}
		
		// The delay applies even when sound is off.
		yield return new WaitForSeconds (boton.clip.length);
		Application.LoadLevel ("1Jugador");
	}
}
