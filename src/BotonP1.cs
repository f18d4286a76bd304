/*
 * Starts a punch for Player1 in the Jugadores2Manager match when golpea is called. The match must
 * be neither paused nor finished, Player1 must not already be in pegaA, pegaB or golpe, and
 * Player2 must not be in golpe or cae. When every check passes, it sets Player1's pegar flag,
 * hides both players' sweat objects and plays the move sound through suena.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotonP1 : MonoBehaviour {

	AudioSource movimiento;
	// Use this for initialization
	void Start () {
		movimiento = GetComponent<AudioSource>();
	}

	public void golpea(){
		if (!Jugadores2Manager.jugadores2Manager.pausar && !Jugadores2Manager.jugadores2Manager.final) {
			
			// Each state check reads the current state of animator layer 0, so a transition that
			// has not yet been entered does not block the punch.
			if (!Player1.player1.anim.GetCurrentAnimatorStateInfo(0).IsName ("pegaA")) {
				if (!Player1.player1.anim.GetCurrentAnimatorStateInfo(0).IsName ("pegaB")) {
					if (!Player1.player1.anim.GetCurrentAnimatorStateInfo(0).IsName ("golpe")) {
						if (!Player2.player2.anim.GetCurrentAnimatorStateInfo(0).IsName ("golpe")) {
							if (!Player2.player2.anim.GetCurrentAnimatorStateInfo(0).IsName ("cae")) {
								Player1.player1.pegar=true;
								Player1.player1.sudor1.SetActive(false);
								Player2.player2.sudor2.SetActive(false);
								suena();
							}
						}
					}
				}
			}
		}
	}

	public void suena(){
		if (!Jugadores2Manager.jugadores2Manager.pausar && MenuManager.menuManager.sonido) {
			movimiento.Play();
		}
	}
}
