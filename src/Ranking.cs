using UnityEngine;

public class Ranking : MonoBehaviour {
	// Private
	private AudioSource boton;
		
	void Start () {
		boton = GetComponent<AudioSource>(); // Esto es para el sonido del botón	
	}

	/// <summary>
	/// The click plays only when sound is on, but the ranking opens either way.
	/// </summary>
	public void Tocado(){
		if (MenuManager.menuManager.sonido) {
			boton.Play ();
		}

		PlayServicesController.Instance.ranking ();
	}
}
