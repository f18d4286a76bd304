using UnityEngine;
using System.Collections;

public class VolverDeCompraBox : MonoBehaviour {
	private AudioSource boton;
	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource> ();
	}
	public void Tocado(){
		// Nothing is saved or removed here; the button only waits and loads the menu.
		StartCoroutine (CargaNivel ());
	}
	IEnumerator CargaNivel (){
		if (MenuManager.menuManager.sonido) {
			boton.Play();
		}
		// This wait runs on scaled time and the clip length, with sound on or off.
		yield return new WaitForSeconds (boton.clip.length); // si le das un termino temporal que espere el programa hasta que se reproduzca el sonido y despues carga el nivel y sino hace esto de continuo hasta que carga el nivel.
		Application.LoadLevel ("Menu");
	}
}
