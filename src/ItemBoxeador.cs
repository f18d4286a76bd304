using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script of the boxer list-item prefab: the parts a manager fills for each boxer.
/// </summary>
public class ItemBoxeador : MonoBehaviour {
	public Image candado;
	public Image boxeador;
	public Text precio;
	public Text nombre;
	public Text nombreGrande;
	public Button boton;
}
