/*
 * Keeps Player1Multiplayer's daEnCabeza flag set while this collider touches the object named
 * PLAYER2. The first contact also clears pegar, ending the pending punch.
 */
using UnityEngine;

public class CabezaP1Multiplayer : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D col){
		if (col.gameObject.name == "PLAYER2") {
			Player1Multiplayer.player1Multiplayer.daEnCabeza = true;
			Player1Multiplayer.player1Multiplayer.pegar = false;
			
		}
	}
	void OnCollisionExit2D (Collision2D col){
		if (col.gameObject.name == "PLAYER2") {
			Player1Multiplayer.player1Multiplayer.daEnCabeza = false;		
		}
	}
}
