/*
 * Keeps Player1's daEnCabeza flag set while this collider touches the object named PLAYER2, and
 * cancels pegar on first contact.
 */
using UnityEngine;

public class CabezaP1 : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D col){
		if (col.gameObject.name == "PLAYER2") {
			Player1.player1.daEnCabeza = true;
			Player1.player1.pegar = false;

		}
	}
	void OnCollisionExit2D (Collision2D col){
		if (col.gameObject.name == "PLAYER2") {
			Player1.player1.daEnCabeza = false;		
		}
	}
}
