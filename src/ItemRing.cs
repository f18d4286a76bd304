using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script of the ring list-item prefab: the parts a manager fills for each ring.
/// </summary>
public class ItemRing : MonoBehaviour {
	public Image candado;
	public Image ring;
	public Text precio;
	public Text nombre;
	public Text nombreGrande;
	public Button boton;
}
