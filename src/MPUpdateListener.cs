using UnityEngine;

/// <summary>
/// Implemented by the match scene; called once for each received message, with that message's
/// fields as arguments.
/// </summary>
public interface MPUpdateListener {
	// Callback para informar que hay un mensaje nuevo
	void UpdateReceived(string senderId, int messageNum,bool listo, Vector2 movimiento ,bool pegar, int puntosP1, int puntosP2,string nombre);
}
