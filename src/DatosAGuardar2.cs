/*
 * Serializable data record with star counters, two strings and five numbered slots each of bool,
 * int and string; it has no methods, so what each slot means is decided by the code that reads it.
 */
using UnityEngine;

[System.Serializable]
public class DatosAGuardar2 {

	public int estrellasTotales;
	public int estrellasActuales;

	public string jugadorString;
	public string enemigoString;

	public bool variableBool1;
	public bool variableBool2;
	public bool variableBool3;
	public bool variableBool4;
	public bool variableBool5;

	public int variableInt1;
	public int variableInt2;
	public int variableInt3;
	public int variableInt4;
	public int variableInt5;

	public string variableString1;
	public string variableString2;
	public string variableString3;
	public string variableString4;
	public string variableString5;
}
