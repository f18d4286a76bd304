using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class VolverDe2Players2 : MonoBehaviour {
	private AudioSource boton;
	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource> ();
		
	}
	public void Tocado(){
		// Saves and removes the ad before starting the delayed return.
		Jugadores2Manager.jugadores2Manager.guardar ();
		PlayServicesController.Instance.destruyePubli ();
		StartCoroutine (CargaNivel ());
	}
	IEnumerator CargaNivel (){
		if (MenuManager.menuManager.sonido) {
			boton.Play();
		}
		// WaitForSeconds uses scaled time, so timeScale must be nonzero for the menu to load.
		Time.timeScale = 1f;
		// The wait happens whether or not the click played.
		yield return new WaitForSeconds (boton.clip.length); // si le das un termino temporal que espere el programa hasta que se reproduzca el sonido y despues carga el nivel y sino hace esto de continuo hasta que carga el nivel.
		Jugadores2Manager.jugadores2Manager.irAMenu();
	}
}
