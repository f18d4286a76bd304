/*
 * Starts a punch for Player11P in the Player1Manager match when golpea is called. The match must
 * be neither paused nor finished, Player11P must not already be in pegaA, pegaB or golpe, and
 * Player21P must not be in golpe or cae. When every check passes, it sets pegar, hides both
 * players' sweat objects and plays the move sound through suena.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotonP11P : MonoBehaviour {
	
	AudioSource movimiento;
	// Use this for initialization
	void Start () {
		movimiento = GetComponent<AudioSource>();
	}

	public void golpea(){
		if (!Player1Manager.player1Manager.pausar && !Player1Manager.player1Manager.final) {
			
			if (!Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).IsName ("pegaA")) {
				if (!Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).IsName ("pegaB")) {
					if (!Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).IsName ("golpe")) {
						if (!Player21P.player21P.anim.GetCurrentAnimatorStateInfo(0).IsName ("golpe")) {
							if (!Player21P.player21P.anim.GetCurrentAnimatorStateInfo(0).IsName ("cae")) {
								Player11P.player11P.pegar=true;
								Player11P.player11P.sudor1.SetActive(false);
								Player21P.player21P.sudor2.SetActive(false);
								suena();
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The sound needs both an unpaused match and MenuManager's global sound flag.
	/// </summary>
	public void suena(){
		if (!Player1Manager.player1Manager.pausar && MenuManager.menuManager.sonido) {
			movimiento.Play();
		}
	}
}
