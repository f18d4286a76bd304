using UnityEngine;

/// <summary>
/// One ring of the saved list; serializable so it is written inside DatosAGuardar.
/// </summary>
[System.Serializable]
public class DatosRings {

	public string nombre;
	public bool disponible;
	public int precio;

	public DatosRings(string nombre, bool disponible, int precio) {
		this.nombre = nombre;
		this.disponible = disponible;
		this.precio = precio;
	}
}
