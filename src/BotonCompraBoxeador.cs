/*
 * Loads the CompraBoxeador scene after waiting for the length of the button's sound clip. The clip
 * is played first only when CompraRingManager's sound flag is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BotonCompraBoxeador : MonoBehaviour {

	AudioSource boton;

	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource>();
	}

	public void Tocado(){
		StartCoroutine (CargaNivel());
	}
	
	IEnumerator CargaNivel(){
		
		if (CompraRingManager.compraRingManager.sonido) {
			boton.Play();
		}
		
		// The delay does not depend on whether the clip actually played.
		yield return new WaitForSeconds (boton.clip.length);
		
		Application.LoadLevel ("CompraBoxeador");
	}
}
