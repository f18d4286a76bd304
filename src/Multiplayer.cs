/*
 * Plays a button sound if the menu's sound flag is on, then loads the multiplayer boxer-selection
 * scene after the clip's length.
 */
using UnityEngine;
using System.Collections;

public class Multiplayer : MonoBehaviour {
    
	private AudioSource boton;
	
	// Use this for initialization
	void Start () {
		boton = GetComponent<AudioSource>();
	}

	public void Tocado() {
		StartCoroutine(CargaNivel());
	}

	private IEnumerator CargaNivel() {
		if(MenuManager.menuManager.sonido) boton.Play();
        // Waits even when sound is off, so the delay stays the same.
        yield return new WaitForSeconds(boton.clip.length);
		Application.LoadLevel ("SelecBoxeadorMultiplayer");
	}
}
