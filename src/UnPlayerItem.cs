/*
 * Serializable data for one entry: a name, a price, two sprites and a click event, serialized by
 * Unity when held in a component's field.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UnPlayerItem {
	public string nombre;
	public int precio;
	public Sprite candado;
	public Sprite boxeador;
	public Button.ButtonClickedEvent haceClick;
}
