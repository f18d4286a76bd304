using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class VolverDe1Player : MonoBehaviour {
	private AudioSource boton;
	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource> ();
	
	}
	public void Tocado(){

		// Saves and removes the ad before the delay, so both happen even if the scene changes
		// first.
		Player1Manager.player1Manager.guardar ();
		PlayServicesController.Instance.destruyePubli ();
		StartCoroutine (CargaNivel ());
	}
	IEnumerator CargaNivel (){
		if (MenuManager.menuManager.sonido) {
			boton.Play();
		}
		// WaitForSeconds runs on scaled time, so a paused game at zero would never finish the
		// wait.
		Time.timeScale = 1f;
		// The wait is the clip length even with sound off.
		yield return new WaitForSeconds (boton.clip.length); // si le das un termino temporal que espere el programa hasta que se reproduzca el sonido y despues carga el nivel y sino hace esto de continuo hasta que carga el nivel.
		Player1Manager.player1Manager.nuevaPelea ();
	}
}
