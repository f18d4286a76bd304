/*
 * Button handler: plays the click clip if MenuManager's sonido is on, has SelecBoxeador2Manager
 * save, waits the clip's full length even when silent, then loads 2Jugadores.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SelecPlayer2 : MonoBehaviour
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

		SelecBoxeador2Manager.selecBoxeador2Manager.guardar ();

		yield return new WaitForSeconds (boton.clip.length);

		Application.LoadLevel ("2Jugadores");
	}
}
