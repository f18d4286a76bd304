/*
 * Plays the button click when sound is on in the menu settings, then opens the platform
 * achievements screen.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;


public class Logros : MonoBehaviour {
	private AudioSource boton;
	// Use this for initialization
	void Start () {
		boton = this.GetComponent<AudioSource>();
	}

	public void Tocado(){
		if (MenuManager.menuManager.sonido == true) {
			boton.Play();
		}
		Social.ShowAchievementsUI();
	}
}
