using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class VolverDe1PlayerFin : MonoBehaviour {
	private AudioSource boton;
	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource> ();
		
	}
	public void Tocado(){

		// Saves and removes the ad before the delay, so both are done before leaving.
		Player1Manager.player1Manager.guardar ();
		PlayServicesController.Instance.destruyePubli ();
		StartCoroutine (CargaNivel ());
	}
	IEnumerator CargaNivel (){
		if (MenuManager.menuManager.sonido) {
			boton.Play();
		}
		// WaitForSeconds counts scaled time; with timeScale at zero the menu would never load.
		Time.timeScale = 1f;
		// The delay is the same whether or not the click played.
		yield return new WaitForSeconds (boton.clip.length); // si le das un termino temporal que espere el programa hasta que se reproduzca el sonido y despues carga el nivel y sino hace esto de continuo hasta que carga el nivel.
		Player1Manager.player1Manager.irAMenu ();
	}
}
