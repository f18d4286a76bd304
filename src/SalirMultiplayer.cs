/*
 * Plays the click sound if enabled, then after one clip length asks the 1vs1 match to return to
 * the menu unfinished.
 */
using UnityEngine;
using System.Collections;

public class SalirMultiplayer : MonoBehaviour {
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

		// WaitForSeconds uses scaled time, so a paused game would otherwise never finish the wait
		// below.
		Time.timeScale = 1f;

		yield return new WaitForSeconds (boton.clip.length);
		Multiplayer1vs1.multiplayer1vs1.irAMenuSinAcabar ();
	}
}
