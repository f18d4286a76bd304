/*
 * Keeps Player11P's daEnCabeza flag set while this collider touches the object named PLAYER2, and
 * cancels its pegar on contact.
 */
using UnityEngine;

public class CabezaP11P : MonoBehaviour {
	
	void OnCollisionEnter2D (Collision2D col){
		if (col.gameObject.name == "PLAYER2") {
			Player11P.player11P.daEnCabeza = true;
			Player11P.player11P.pegar = false;
			
		}
	}
	void OnCollisionExit2D (Collision2D col){
		if (col.gameObject.name == "PLAYER2") {
			Player11P.player11P.daEnCabeza = false;		
		}
	}
}
