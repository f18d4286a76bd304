using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class VolverDeEnemigo : MonoBehaviour {
	private AudioSource boton;
	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource> ();
		
	}
	public void Tocado(){
		// Only the click and the delay; nothing is saved before returning to boxer selection.
		StartCoroutine (CargaNivel ());
	}
	IEnumerator CargaNivel (){
		if (MenuManager.menuManager.sonido) {
			boton.Play();
		}
		// The wait uses scaled time and the clip length, with sound on or off.
		yield return new WaitForSeconds (boton.clip.length); // si le das un termino temporal que espere el programa hasta que se reproduzca el sonido y despues carga el nivel y sino hace esto de continuo hasta que carga el nivel.
		Application.LoadLevel ("SelecBoxeador1Player");
	}
}
