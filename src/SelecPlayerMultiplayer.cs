/*
 * Button handler: plays the click clip if MenuManager's sonido is on, has SelecBoxeador1Manager
 * save, waits the clip's full length even when silent, then loads SelecRing2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SelecPlayerMultiplayer : MonoBehaviour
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

		SelecBoxeador1Manager.selecBoxeador1Manager.guardar ();

		yield return new WaitForSeconds (boton.clip.length);

		Application.LoadLevel ("SelecRing2");
	}
}
