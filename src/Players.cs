/*
 * Plays the button sound when enabled, then waits the clip's length and loads the boxer selection
 * scene "SelecBoxeador1".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Players : MonoBehaviour {

	private AudioSource boton;

	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource>();
	}

	public void Tocado () {
		StartCoroutine(CargaNivel());
	}

	IEnumerator CargaNivel () {
		if(MenuManager.menuManager.sonido) {
			boton.Play();
		}
		// The wait uses the clip length even when sound is off.
		yield return new WaitForSeconds(boton.clip.length);
		Application.LoadLevel("SelecBoxeador1");
	}
}
