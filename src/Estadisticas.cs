/*
 * Plays this object's AudioSource whenever Tocado runs, but only while MenuManager's sound flag is
 * on.
 */
using UnityEngine;

public class Estadisticas : MonoBehaviour {

	private AudioSource boton;

	void Start(){

		boton = GetComponent<AudioSource> ();
	}

	public void Tocado(){
		
		if (MenuManager.menuManager.sonido) {
			
			boton.Play ();
		}
	}
}
