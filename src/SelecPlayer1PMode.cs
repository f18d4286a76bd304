/*
 * Button handler: plays the click clip if MenuManager's sonido is on, has SelectBoxeador1PManager
 * save, waits the clip's full length even when silent, then loads SelecEnemigo.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SelecPlayer1PMode : MonoBehaviour
{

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

		SelectBoxeador1PManager.selectBoxeador1PManager.guardar ();

		yield return new WaitForSeconds (boton.clip.length);

		Application.LoadLevel ("SelecEnemigo");
	}
}
