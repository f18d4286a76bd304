/*
 * Shows a sign-in or sign-out sprite depending on whether PlayServicesController reports a login,
 * and toggles that login on tap.
 */
using UnityEngine;
using UnityEngine.UI;
using CnControls;

public class Play : MonoBehaviour {

	AudioSource boton;

		public Sprite imagenPlay;
		public Sprite imagenSalir;

	// Use this for initialization
	void Start () {

		boton = GetComponent<AudioSource> ();


	}

		void Update()
		{
			// Polling every frame lets the icon follow login changes that happen without a tap.
			if (PlayServicesController.Instance.EstaLogeado ()) {
				GetComponent<Image> ().sprite = imagenSalir;
			} else {
				GetComponent<Image> ().sprite = imagenPlay;
			}
		}


	public void Tocado()
	{

		if (MenuManager.menuManager.sonido) {
			boton.Play ();
		}

			if (PlayServicesController.Instance.EstaLogeado ()) {
				PlayServicesController.Instance.SignOut ();
				// The sprite is swapped at once, but Update overwrites it on the next frame with
				// the reported login state.
				GetComponent<Image> ().sprite = imagenPlay;

			} else {
				PlayServicesController.Instance.LogeaEnPlayServices ();
				GetComponent<Image> ().sprite = imagenSalir;

			}



	}


}
