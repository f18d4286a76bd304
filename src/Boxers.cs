/*
 * Plays the button sound if MenuManager's sound flag is on, waits for the clip's length, then
 * loads the CompraBoxeador scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Boxers : MonoBehaviour {

	AudioSource boton;
	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource>();
	}

	public void Tocado(){
		StartCoroutine (CargaNivel());
	}

	IEnumerator CargaNivel(){
		if (MenuManager.menuManager.sonido) {
			boton.Play();
		}

		yield return new WaitForSeconds (boton.clip.length);

		Application.LoadLevel ("CompraBoxeador");
	}
}
