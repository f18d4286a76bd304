using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Star of a fight: the boxer named PLAYER1 picks up estrella1, and PLAYER2 the two-player
/// estrella2. The pickup sets the window's trigger, adds the star and its 2 points, asks the
/// manager for the star sound, shows the earned star's image and hides the star.
/// </summary>
public class Estrella : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D col){
		Jugadores2Manager dos = Jugadores2Manager.jugadores2Manager;
		Player1Manager uno = Player1Manager.player1Manager;
		Multiplayer1vs1 online = Multiplayer1vs1.multiplayer1vs1;
		if (dos != null && gameObject == dos.estrella2) {
			if (col.gameObject.name == "PLAYER2" && recoge (ref dos.puntosP2, ref dos.estrellasP2, ref dos.trigger4, ref dos.trigger5, ref dos.trigger6, dos.estrella4uiok, dos.estrella5uiok, dos.estrella6uiok)) {
				dos.suenaLaEstrella2 = true;
			}
		} else if (col.gameObject.name == "PLAYER1") {
			if (dos != null && recoge (ref dos.puntosP1, ref dos.estrellasP1, ref dos.trigger1, ref dos.trigger2, ref dos.trigger3, dos.estrella1uiok, dos.estrella2uiok, dos.estrella3uiok)) {
				dos.suenaLaEstrella1 = true;
			}
			if (uno != null && recoge (ref uno.puntosP1, ref uno.estrellasP1, ref uno.trigger1, ref uno.trigger2, ref uno.trigger3, uno.estrella1uiok, uno.estrella2uiok, uno.estrella3uiok)) {
				uno.suenaLaEstrella1 = true;
			}
			// Online, the host counts its own points; the other side shows the received ones.
			if (online != null && recoge (ref (online._myParticipantId == online.host ? ref online.puntosP1 : ref online.puntosP1Recib), ref online.estrellasP1, ref online.trigger1, ref online.trigger2, ref online.trigger3, online.estrella1uiok, online.estrella2uiok, online.estrella3uiok)) {
				online.suenaLaEstrella1 = true;
			}
		}
	}

	// The star is up in the windows of 8-12, 16-20 and 24-28 points.
	bool recoge (ref int puntos, ref int estrellas, ref bool trigger1, ref bool trigger2, ref bool trigger3, params Image[] estrellasUi){
		if (puntos > 7 && puntos < 13) {
			trigger1 = true;
		} else if (puntos > 15 && puntos < 21) {
			trigger2 = true;
		} else if (puntos > 23 && puntos < 29) {
			trigger3 = true;
		} else {
			return false;
		}
		estrellas++;
		puntos += 2;
		estrellasUi [estrellas - 1].enabled = true;
		gameObject.SetActive (false);
		return true;
	}
}
