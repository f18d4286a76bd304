/*
 * Serializable data record holding music and sound flags, fight and point counters, three image
 * name strings, and lists of boxer and ring data, with no logic of its own.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DatosAGuardar{

	public bool musica;
	public bool sonido;

	public int luchasTotales;
	public int luchasGanadas;
	public int luchasPerdidas;

	public int puntosTotales;
	public int puntosActuales;

	public string imagenPlayer1;
	public string imagenPlayer2;
	public string imagenRing;

	public List<DatosBoxeadores> boxeadores;
	public List<DatosRings> rings;
}
