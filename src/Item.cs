/*
 * Serializable entry pairing a name and price with lock and boxer sprites and a Unity button click
 * event.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable()]
public class Item
{
	public string nombre;
	public int precio;
	public Sprite candado;
	public Sprite boxeador;
	public Button.ButtonClickedEvent haceClick;

}
