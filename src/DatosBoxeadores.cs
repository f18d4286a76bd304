using UnityEngine;

/// <summary>
/// One boxer of the saved roster; serializable so it is written inside DatosAGuardar.
/// </summary>
[System.Serializable]
public class DatosBoxeadores {

	public string nombre;
	public bool disponible;
	public int fuerza;
	public int agilidad;
	public int combates;
	public int cGanados;
	public int cPerdidos;
	public int precio;

	public DatosBoxeadores(string nombre, bool disponible, int fuerza, int agilidad, int precio, int combates, int cGanados, int cPerdidos) {
		this.nombre = nombre;
		this.disponible = disponible;
		this.fuerza = fuerza;
		this.agilidad = agilidad;
		this.precio = precio;
		this.combates = combates;
		this.cGanados = cGanados;
		this.cPerdidos = cPerdidos;
	}
}
