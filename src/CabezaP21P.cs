/*
 * Keeps Player21P's daEnCabeza flag set while this collider touches the object named PLAYER1, and
 * cancels its pegar on contact.
 */
using UnityEngine;

public class CabezaP21P : MonoBehaviour {
	
	void OnCollisionEnter2D (Collision2D col){
		if (col.gameObject.name == "PLAYER1") {
			Player21P.player21P.daEnCabeza = true;
			Player21P.player21P.pegar = false;
		}
	}
	
	void OnCollisionExit2D (Collision2D col){
		if (col.gameObject.name == "PLAYER1") {
			Player21P.player21P.daEnCabeza = false;
		}
	}
}
