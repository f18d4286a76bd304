/*
 * Starts a punch for Player1Multiplayer in the Multiplayer1vs1 match when golpea is called. The
 * match must be neither paused nor finished, the attacker must not already be in pegaA, pegaB or
 * golpe, and Player2Multiplayer must not be in golpe or cae. When every check passes, it sets
 * pegar, hides both players' sweat objects and plays the move sound through suena.
 */
using UnityEngine;

public class BotonP1Multiplayer : MonoBehaviour {

	AudioSource movimiento;
	// Use this for initialization
	void Start () {
		movimiento = GetComponent<AudioSource>();
	}
	
	public void golpea(){
		if (!Multiplayer1vs1.multiplayer1vs1.pausar && !Multiplayer1vs1.multiplayer1vs1.final) {
			
			if (!Player1Multiplayer.player1Multiplayer.anim.GetCurrentAnimatorStateInfo(0).IsName ("pegaA")) {
				if (!Player1Multiplayer.player1Multiplayer.anim.GetCurrentAnimatorStateInfo(0).IsName ("pegaB")) {
					if (!Player1Multiplayer.player1Multiplayer.anim.GetCurrentAnimatorStateInfo(0).IsName ("golpe")) {
						if (!Player2Multiplayer.player2Multiplayer.anim.GetCurrentAnimatorStateInfo(0).IsName ("golpe")) {
							if (!Player2Multiplayer.player2Multiplayer.anim.GetCurrentAnimatorStateInfo(0).IsName ("cae")) {
								Player1Multiplayer.player1Multiplayer.pegar=true;
								Player1Multiplayer.player1Multiplayer.sudor1.SetActive(false);
								Player2Multiplayer.player2Multiplayer.sudor2.SetActive(false);
								suena();
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The sound is gated by this match's pause flag together with the shared MenuManager sound
	/// flag.
	/// </summary>
	public void suena(){
		if (!Multiplayer1vs1.multiplayer1vs1.pausar && MenuManager.menuManager.sonido) {
			movimiento.Play();
		}
	}
}
