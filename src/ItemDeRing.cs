using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of a ring list, set in the scene like SelecItem.
/// </summary>
[System.Serializable]
public class ItemDeRing {
	public string nombre;
	public int precio;
	public Sprite candado;
	public Sprite ring;
	public Button.ButtonClickedEvent haceClick;
}
