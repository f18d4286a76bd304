using UnityEngine;
using System.Collections;

public class VolverDeMultiplayer : MonoBehaviour {
	private AudioSource boton;
	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource> ();

	}
	public void Tocado(){
		// Order here is save, leave the room, remove the ad, then the delayed return.
		Multiplayer1vs1.multiplayer1vs1.guardar ();
		PlayServicesController.Instance.SalirRoom (); // ¿ por qué lo pongo aqui en vez escuchar la escena y actuar en ella cuando cargue el menú principal? Porque desde menú principal se regresa todo.(menú de los boxeadores, selecRing, selecBox... y si en estos saliera de la sala se regresalria a ellos. En cambio saliendo desde el multiplayer1vs1 vuelve al menú principal sin más. 
		PlayServicesController.Instance.destruyePubli ();
		StartCoroutine (CargaNivel ());
	}
	IEnumerator CargaNivel (){
		if (MenuManager.menuManager.sonido) {
			boton.Play();
		}
		// WaitForSeconds counts scaled time, so a paused match must be unpaused before waiting.
		Time.timeScale = 1f;
		// The wait is the clip length even with sound off.
		yield return new WaitForSeconds (boton.clip.length); // si le das un termino temporal que espere el programa hasta que se reproduzca el sonido y despues carga el nivel y sino hace esto de continuo hasta que carga el nivel.
		Multiplayer1vs1.multiplayer1vs1.irAMenu ();
	}
}
