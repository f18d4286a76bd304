/*
 * Keeps Player2Multiplayer's daEnCabeza flag set while this collider touches the object named
 * PLAYER1. The first contact also clears pegar, ending the pending punch.
 */
using UnityEngine;

public class CabezaP2Multiplayer : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D col){
		if (col.gameObject.name == "PLAYER1") {
			Player2Multiplayer.player2Multiplayer.daEnCabeza = true;
			Player2Multiplayer.player2Multiplayer.pegar = false;
		}
	}
	
	void OnCollisionExit2D (Collision2D col){
		if (col.gameObject.name == "PLAYER1") {
			Player2Multiplayer.player2Multiplayer.daEnCabeza = false;
		}
	}
}
