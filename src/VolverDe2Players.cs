using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class VolverDe2Players : MonoBehaviour {
	private AudioSource boton;
	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource> ();
		
	}
	public void Tocado(){
		// Nothing is saved here; only the ad is removed before returning.
		PlayServicesController.Instance.destruyePubli ();
		StartCoroutine (CargaNivel ());
	}
	IEnumerator CargaNivel (){
		if (MenuManager.menuManager.sonido) {
			boton.Play();
		}
		// Unpauses first because WaitForSeconds uses scaled time and would hang at zero.
		Time.timeScale = 1f;
		// The wait lasts the clip length even when sound is off.
		yield return new WaitForSeconds (boton.clip.length); // si le das un termino temporal que espere el programa hasta que se reproduzca el sonido y despues carga el nivel y sino hace esto de continuo hasta que carga el nivel.
		Application.LoadLevel ("Menu");
	}
}
