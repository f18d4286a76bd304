/*
 * Keeps Player2's daEnCabeza flag set while this collider touches the object named PLAYER1, and
 * cancels pegar on first contact.
 */
using UnityEngine;

public class CabezaP2 : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D col){
		if (col.gameObject.name == "PLAYER1") {
			Player2.player2.daEnCabeza = true;
			Player2.player2.pegar = false;
		}
	}

	void OnCollisionExit2D (Collision2D col){
		if (col.gameObject.name == "PLAYER1") {
			Player2.player2.daEnCabeza = false;
		}
	}
}
