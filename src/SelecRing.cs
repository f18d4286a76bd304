/*
 * Button handler: plays the click clip if MenuManager's sonido is on, has SelecRingManager save,
 * waits the clip's full length even when silent, then loads SelecBoxeador2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SelecRing : MonoBehaviour {

	private AudioSource boton;

	void Start ()
	{
		boton = GetComponent<AudioSource> ();
	}

	public void Tocado()
	{
		StartCoroutine (CargaNivel ());
	}

	IEnumerator CargaNivel()
	{
		if (MenuManager.menuManager.sonido == true)
		{
			boton.Play ();			
		}

		SelecRingManager.selecRingManager.guardar ();

		yield return new WaitForSeconds (boton.clip.length);

		Application.LoadLevel ("SelecBoxeador2");
	}
}
