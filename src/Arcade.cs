/*
 * Plays this object's button sound if MenuManager's sound flag is on, waits for the length of the
 * sound clip, then loads the SelecBoxeador1player scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Arcade : MonoBehaviour {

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

		// The wait uses the clip length even when the sound is off, so the scene change is delayed
		// by the same amount either way.
		yield return new WaitForSeconds (boton.clip.length);

		Application.LoadLevel ("SelecBoxeador1player");
	}

}
