/*
 * Two-player rematch button: calls guardar on Jugadores2Manager, then waits for the click clip to
 * finish before calling nuevaPelea.
 */
using UnityEngine;
using System.Collections;
using CnControls;

public class NuevaPelea2P : MonoBehaviour {

	AudioSource boton;

	// Use this for initialization
	void Start () {

		boton = GetComponent<AudioSource> ();

	}


	public void Tocado()
	{

		Jugadores2Manager.jugadores2Manager.guardar ();
		PlayServicesController.Instance.destruyePubli ();
		StartCoroutine (CargaNivel ());

	}

	IEnumerator CargaNivel () {

		if (MenuManager.menuManager.sonido) {
			boton.Play ();
		}
        // Resetting the time scale first keeps the scaled-time wait below from stalling at a scale
        // of zero.
        Time.timeScale = 1f;
        yield return new WaitForSeconds (boton.clip.length);


		Jugadores2Manager.jugadores2Manager.nuevaPelea ();
	}

}
