/*
 * Mirrors the Player1 button for Player2 in the Jugadores2Manager match. Player2 may punch only
 * when the match is neither paused nor finished, Player2 is not in pegaA, pegaB or golpe, and
 * Player1 is not in golpe or cae. When every check passes, it sets Player2's pegar flag, hides
 * both sweat objects and plays the move sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotonP2 : MonoBehaviour {

	AudioSource movimiento;
	// Use this for initialization
	void Start () {
		movimiento = GetComponent<AudioSource>();
	}

	public void golpea(){
		if (!Jugadores2Manager.jugadores2Manager.pausar && !Jugadores2Manager.jugadores2Manager.final) {
			
			if (!Player2.player2.anim.GetCurrentAnimatorStateInfo(0).IsName ("pegaA")) {
				if (!Player2.player2.anim.GetCurrentAnimatorStateInfo(0).IsName ("pegaB")) {
					if (!Player2.player2.anim.GetCurrentAnimatorStateInfo(0).IsName ("golpe")) {
						if (!Player1.player1.anim.GetCurrentAnimatorStateInfo(0).IsName ("golpe")) {
							if (!Player1.player1.anim.GetCurrentAnimatorStateInfo(0).IsName ("cae")) {
								Player2.player2.pegar=true;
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
