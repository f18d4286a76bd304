/*
 * Drives the enemy selection screen. On start it loads saved state from two binary files in
 * persistentDataPath, localizes the labels, and builds one UI entry per itemList element, choosing
 * the unlocked or locked sprite by comparing each nivel with nivelPlayer1. Clicking an entry
 * either fills the matchup panel with both fighters' names, sprites and stats, or shows
 * panelMasNivel instead; both cases toggle the panelComprar Animator's isHidden flag. The chosen
 * enemy is held in imagenPlayer2. guardar writes it back with all loaded state, and it runs from
 * loCompra and when Escape is pressed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using SmartLocalization;
using UnityEngine.SceneManagement;


public class SelecEnemigoManager : MonoBehaviour
{

	/// <summary>
	/// Static handle to the first instance that reaches Awake; a later instance leaves it pointing
	/// at the first one.
	/// </summary>
	public static SelecEnemigoManager selecEnemigoManager;

	public GoogleAnalyticsV4 googleAnalytics;

	public Text titulo1;
	public Text titulo2;
	public Text volver;
	public Text nombrePlayer;
	public Text fuerzaPlayer;
	public Text velocidadPlayer;
	public Text nombreEnemigo;
	public Text fuerzaEnemigo;
	public Text velocidadEnemigo;
	public Text sinNivel;
	public Text si;
	public Text no;

	public Button botonSi;
	public Button botonNo;	

	public Image spritePlayer;	
	public Image spriteEnemigo;
	public Image boxeadorSeleccionado;
	public Text lvl;
	public Text nombreBoxeador;

	public Animator panelComprar;

	public GameObject estrellas;
	public GameObject estrellas2;
	public GameObject camara;
	public GameObject panelPrincipal;
	public GameObject panelMasNivel;

	/// <summary>
	/// Entries configured in the Inspector; clickEnItem indexes this list with its argument, so
	/// indices must stay within its Count.
	/// </summary>
	public List<SelecItemEnemigo> itemList;
	public GameObject boxeadorItem;
	public Transform panelContenido;
	public Transform canvas;

	public bool musica;
	public bool sonido;

	public int luchasTotales;
	public int luchasGanadas;
	public int luchasPerdidas;
	public int puntosTotales;
	public int puntosActuales;
	public int estrellasTotales;
	public int estrellasActuales;
	/// <summary>
	/// An entry is selectable when its nivel is at or below this value. It is read from
	/// variableInt1 of data2.dv and written back there by guardar.
	/// </summary>
	public int nivelPlayer1;
	public string imagenPlayer1;
	public string imagenPlayer2;
	public string imagenRing;

	public List<DatosBoxeadores> boxeadores;
	public List<DatosRings> rings;

	private LanguageManager language; 
	private string idiomaSistema;
	private int itemSeleccionado;

	/// <summary>
	/// Path of data.dv, which holds the DatosAGuardar object: musica, sonido, the lucha and puntos
	/// counters, the three image names and the boxeadores and rings lists.
	/// </summary>
	private string rutaArchivo;
	/// <summary>
	/// Path of data2.dv, which holds the DatosAGuardar2 object with the estrellas counters and
	/// nivelPlayer1.
	/// </summary>
	private string rutaArchivo2;

	private AudioSource sonidoBoton;


	void Awake()
	{
		if (selecEnemigoManager == null) 
		{
			selecEnemigoManager = this;
		}

		// Paths are set in Awake, so they are ready before Start calls cargar and before any Start
		// method elsewhere could reach guardar.
		rutaArchivo = Application.persistentDataPath + "/data.dv";
		rutaArchivo2 = Application.persistentDataPath + "/data2.dv";
	}


	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		sonidoBoton = GetComponent<AudioSource> ();

		Vector3 tamañoActual = new Vector3(0,0,0);
		// The purchase panel starts at zero scale; nothing else in this class sets its scale, and
		// clickEnItem and ToggleMenu act on it through the Animator's isHidden flag.
		panelComprar.gameObject.transform.localScale = tamañoActual;
		// Empty lists first, so boxeadores and rings are not null when data.dv is missing; cargar
		// replaces them when that file exists.
		boxeadores = new List<DatosBoxeadores> ();
		rings = new List<DatosRings> ();



		// Mirrors MenuManager's retroActivo onto the camera's RetroPixel component;
		// MenuManager.menuManager must be set before this Start runs, or this line throws.
		if (MenuManager.menuManager.retroActivo == true) 
		{
			camara.GetComponent<AlpacaSound.RetroPixel> ().enabled = true;
		} 
		else 
		{
			camara.GetComponent<AlpacaSound.RetroPixel> ().enabled = false;

		}

		language = LanguageManager.Instance;
		idiomaSistema = language.GetSupportedSystemLanguageCode();

		// Uses the system language code when it is supported and falls back to English otherwise.
		if (language.IsLanguageSupported (idiomaSistema))
		{
			language.ChangeLanguage(idiomaSistema);
		}
		else
		{
			language.ChangeLanguage("en");

		}

		titulo2.text = language.GetTextValue ("selecciona");
		volver.text = language.GetTextValue ("volver");
		si.text = language.GetTextValue ("si");
		no.text = language.GetTextValue ("no");
		sinNivel.text = language.GetTextValue ("sinnivel");

		// cargar must run before the next lines, because they read imagenPlayer1 and nivelPlayer1
		// and creaLaLista compares against nivelPlayer1. With no save files, those fields keep
		// their current values.
		cargar ();

		// The sprite path is Boxeadores/ plus the saved name, so imagenPlayer1 must match a sprite
		// under a Resources/Boxeadores folder; otherwise Resources.Load returns null.
		boxeadorSeleccionado.sprite = Resources.Load<Sprite> ("Boxeadores/" + imagenPlayer1);
		nombreBoxeador.text = imagenPlayer1;
		lvl.text = nivelPlayer1.ToString();
		creaLaLista ();
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			// Saves before leaving, so an enemy picked with clickEnItem is still written when the
			// Menu scene loads.
			guardar ();
			Application.LoadLevel ("Menu");
		}
	}

	public void cargar()
	{
		// Each file is read only if it exists, and a missing one leaves its fields untouched. A
		// file that holds another type makes Deserialize or the cast throw.
		if (File.Exists(rutaArchivo))
		{
			BinaryFormatter controlBinaryFormatter1 = new BinaryFormatter();
			using FileStream archivo1 = File.Open(rutaArchivo, FileMode.Open);
			DatosAGuardar controlDatosAGuardar1;

			controlDatosAGuardar1 = (DatosAGuardar)controlBinaryFormatter1.Deserialize(archivo1);


			musica = controlDatosAGuardar1.musica;
			sonido = controlDatosAGuardar1.sonido;

			luchasTotales = controlDatosAGuardar1.luchasTotales;
			luchasGanadas = controlDatosAGuardar1.luchasGanadas;
			luchasPerdidas = controlDatosAGuardar1.luchasPerdidas;
			puntosTotales = controlDatosAGuardar1.puntosTotales;
			puntosActuales = controlDatosAGuardar1.puntosActuales;

			imagenPlayer1 = controlDatosAGuardar1.imagenPlayer1;
			imagenPlayer2 = controlDatosAGuardar1.imagenPlayer2;
			imagenRing = controlDatosAGuardar1.imagenRing;

			// The deserialized lists replace the empty ones created in Start.
			boxeadores = controlDatosAGuardar1.boxeadores;
			rings = controlDatosAGuardar1.rings;
			


			archivo1.Close();

		}

		if (File.Exists(rutaArchivo2))
		{
			BinaryFormatter controlBinaryFormatter2 = new BinaryFormatter();
			using FileStream archivo2 = File.Open(rutaArchivo2, FileMode.Open);
			DatosAGuardar2 controlDatosAGuardar2;

			controlDatosAGuardar2 = (DatosAGuardar2)controlBinaryFormatter2.Deserialize(archivo2);

			estrellasTotales = controlDatosAGuardar2.estrellasTotales;
			estrellasActuales = controlDatosAGuardar2.estrellasActuales;
			// variableInt1 is the slot guardar fills with nivelPlayer1.
			nivelPlayer1 = controlDatosAGuardar2.variableInt1;


			archivo2.Close();

		}
	}

	/// <summary>
	/// Rewrites both save files from the current field values; File.Create truncates an existing
	/// file, so each file ends up holding only what is set here.
	/// </summary>
	public void guardar()
	{
		BinaryFormatter controlBinaryFormatter1 = new BinaryFormatter ();
		FileStream archivo1 = File.Create (rutaArchivo);

		DatosAGuardar controlDatosEnemigoCS = new DatosAGuardar ();
		controlDatosEnemigoCS.musica = musica;
		controlDatosEnemigoCS.sonido = sonido;

		controlDatosEnemigoCS.luchasTotales = luchasTotales;
		controlDatosEnemigoCS.luchasGanadas = luchasGanadas;
		controlDatosEnemigoCS.luchasPerdidas = luchasPerdidas;
		controlDatosEnemigoCS.puntosTotales = puntosTotales;
		controlDatosEnemigoCS.puntosActuales = puntosActuales;
		controlDatosEnemigoCS.imagenPlayer1 = imagenPlayer1;
		controlDatosEnemigoCS.imagenPlayer2 = imagenPlayer2;
		controlDatosEnemigoCS.imagenRing = imagenRing;

		controlDatosEnemigoCS.boxeadores = new List<DatosBoxeadores> ();
		controlDatosEnemigoCS.boxeadores = boxeadores;

		controlDatosEnemigoCS.rings = new List<DatosRings> ();
		controlDatosEnemigoCS.rings = rings;
		



		controlBinaryFormatter1.Serialize (archivo1, controlDatosEnemigoCS);
		archivo1.Close ();


		BinaryFormatter controlBinaryFormatter2 = new BinaryFormatter ();
		FileStream archivo2 = File.Create (rutaArchivo2);

		DatosAGuardar2 controlDatosEnemigoCS2 = new DatosAGuardar2 ();
		controlDatosEnemigoCS2.estrellasActuales = estrellasActuales;
		controlDatosEnemigoCS2.estrellasTotales = estrellasTotales;
		// The chosen fighters also go into the second file, under jugadorString and enemigoString.
		controlDatosEnemigoCS2.jugadorString = imagenPlayer1;
		controlDatosEnemigoCS2.enemigoString = imagenPlayer2;

		// These slots get fixed values on every save; of the numbered slots, only variableInt1
		// carries state, which cargar reads back as nivelPlayer1.
		controlDatosEnemigoCS2.variableBool1 = true;
		controlDatosEnemigoCS2.variableBool2 = true;
		controlDatosEnemigoCS2.variableBool3 = true;
		controlDatosEnemigoCS2.variableBool4 = true;
		controlDatosEnemigoCS2.variableBool5 = true;
		controlDatosEnemigoCS2.variableInt1 = nivelPlayer1;
		controlDatosEnemigoCS2.variableInt2 = 0;
		controlDatosEnemigoCS2.variableInt3 = 0;
		controlDatosEnemigoCS2.variableInt4 = 0;
		controlDatosEnemigoCS2.variableInt5 = 0;
		controlDatosEnemigoCS2.variableString1 = string.Empty;
		controlDatosEnemigoCS2.variableString2 = string.Empty;
		controlDatosEnemigoCS2.variableString3 = string.Empty;
		controlDatosEnemigoCS2.variableString4 = string.Empty;
		controlDatosEnemigoCS2.variableString5 = string.Empty;


		controlBinaryFormatter2.Serialize (archivo2, controlDatosEnemigoCS2);
		archivo2.Close ();

	}

	/// <summary>
	/// Instantiates one boxeadorItem per itemList element under panelContenido. It adds entries
	/// without clearing any, so each call appends another full set.
	/// </summary>
	public void creaLaLista()
	{

		for (int i=0; i<itemList.Count; i++) 
		{
			GameObject aux = Instantiate (boxeadorItem) as GameObject;
			ItemBoxeador itemTemporal = aux.GetComponent<ItemBoxeador> ();

			itemTemporal.candado.enabled = false;
			itemTemporal.precio.enabled = true;
			itemTemporal.nombre.enabled = true;
			itemTemporal.nombreGrande.enabled = false;

			itemTemporal.nombre.text = itemList [i].nombre;
			itemTemporal.name = itemList [i].nombre;
			itemTemporal.precio.text = "LVL " + itemList [i].nivel.ToString();

			itemTemporal.candado.sprite = itemList [i].candado;
			// Example: an entry with nivel 5 and nivelPlayer1 3 gets boxeador2; once nivelPlayer1
			// reaches 5, it gets boxeador.
			if (itemList [i].nivel <= nivelPlayer1) 
			{
				itemTemporal.boxeador.sprite = itemList [i].boxeador;
			} 
			else 
			{
				itemTemporal.boxeador.sprite = itemList [i].boxeador2;
			}


			// Replaces the button's click event with the one stored on this itemList entry, so the
			// click target and its arguments come from that entry's Inspector data.
			itemTemporal.boton.onClick = itemList [i].haceClick;

			aux.transform.SetParent (panelContenido);
			// SetParent keeps world scale by default, which can alter localScale under a scaled
			// canvas; resetting it to 1 keeps each entry at its own size.
			aux.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
		}
	}

	/// <summary>
	/// Out-of-range values of i throw. Selectable entries (nivel at or below nivelPlayer1) fill
	/// panelPrincipal, and others show panelMasNivel. Both branches flip isHidden, so a second call
	/// reverses the first.
	/// </summary>
	public void clickEnItem(int i)
	{
		if (itemList [i].nivel <= nivelPlayer1) 
		{
			panelPrincipal.SetActive (true);
			panelMasNivel.SetActive (false);

			itemSeleccionado = i;

			botonSi.gameObject.SetActive (true);
			botonNo.gameObject.SetActive (true);

			if (sonido == true) 
			{
				sonidoBoton.Play ();				
			}				


			nombrePlayer.text = (imagenPlayer1);
			nombreEnemigo.text = itemList [i].nombre;
			// imagenPlayer2 now holds the enemy's nombre; guardar saves it to both files, and the
			// next line loads Boxeadores/ plus that name.
			imagenPlayer2 = itemList [i].nombre;
			spritePlayer.sprite = Resources.Load<Sprite> ("Boxeadores/" + imagenPlayer1); 
			spriteEnemigo.sprite = Resources.Load<Sprite> ("Boxeadores/" + imagenPlayer2);

			// Player stats come from the boxeadores entry whose nombre equals imagenPlayer1. With
			// duplicates the last match wins; with no match the texts keep their previous values.
			for (int k = 0; k < boxeadores.Count;k++)
			{
				if (boxeadores [k].nombre == imagenPlayer1) 
				{
					fuerzaPlayer.text = (boxeadores [k].fuerza).ToString ();
					velocidadPlayer.text = (boxeadores [k].agilidad).ToString ();
				}
			}

			// Enemy stats are fixed per nombre. A name that matches none of these cases leaves
			// fuerzaEnemigo and velocidadEnemigo showing their previous values.
			if (itemList [i].nombre == "HUGO") 
			{
				fuerzaEnemigo.text = 3.ToString();
				velocidadEnemigo.text = 2.ToString();
			}

			if (itemList [i].nombre == "SATORU") 
			{
				fuerzaEnemigo.text = 4.ToString();
				velocidadEnemigo.text = 3.ToString();
			}

			if (itemList [i].nombre == "VICKY") 
			{
				fuerzaEnemigo.text = 8.ToString();
				velocidadEnemigo.text = 10.ToString();
			}

			if (itemList [i].nombre == "ANDROS") 
			{
				fuerzaEnemigo.text = 14.ToString();
				velocidadEnemigo.text = 9.ToString();
			}

			if (itemList [i].nombre == "GREEN") 
			{
				fuerzaEnemigo.text = 18.ToString();
				velocidadEnemigo.text = 14.ToString();
			}

			if (itemList [i].nombre == "EL MACHO") 
			{
				fuerzaEnemigo.text = 20.ToString();
				velocidadEnemigo.text = 22.ToString();
			}

			if (itemList [i].nombre == "SANTA") 
			{
				fuerzaEnemigo.text = 25.ToString();
				velocidadEnemigo.text = 20.ToString();
			}

			if (itemList [i].nombre == "MARCUS") 
			{
				fuerzaEnemigo.text = 27.ToString();
				velocidadEnemigo.text = 27.ToString();
			}

			if (itemList [i].nombre == "DUMMY") 
			{
				fuerzaEnemigo.text = 30.ToString();
				velocidadEnemigo.text = 33.ToString();
			}

			if (itemList [i].nombre == "BILLY") 
			{
				fuerzaEnemigo.text = 34.ToString();
				velocidadEnemigo.text = 36.ToString();
			}

			if (itemList [i].nombre == "TAKESHI") 
			{
				fuerzaEnemigo.text = 37.ToString();
				velocidadEnemigo.text = 35.ToString();
			}

			if (itemList [i].nombre == "FRANKIE") 
			{
				fuerzaEnemigo.text = 39.ToString();
				velocidadEnemigo.text = 37.ToString();
			}

			if (itemList [i].nombre == "HONAW") 
			{
				fuerzaEnemigo.text = 43.ToString();
				velocidadEnemigo.text = 39.ToString();
			}

			if (itemList [i].nombre == "KAT") 
			{
				fuerzaEnemigo.text = 47.ToString();
				velocidadEnemigo.text = 49.ToString();
			}

			if (itemList [i].nombre == "ROCKSER") 
			{
				fuerzaEnemigo.text = 49.ToString();
				velocidadEnemigo.text = 45.ToString();
			}

			if (itemList [i].nombre == "SPARKS") 
			{
				fuerzaEnemigo.text = 52.ToString();
				velocidadEnemigo.text = 47.ToString();
			}

			if (itemList [i].nombre == "DRAC") 
			{
				fuerzaEnemigo.text = 56.ToString();
				velocidadEnemigo.text = 52.ToString();
			}

			if (itemList [i].nombre == "SASHA") 
			{
				fuerzaEnemigo.text = 63.ToString();
				velocidadEnemigo.text = 59.ToString();
			}

			if (itemList [i].nombre == "TROGGY") 
			{
				fuerzaEnemigo.text = 75.ToString();
				velocidadEnemigo.text = 69.ToString();
			}

			if (itemList [i].nombre == "ZEROZ") 
			{
				fuerzaEnemigo.text = 80.ToString();
				velocidadEnemigo.text = 74.ToString();
			}

			if (itemList [i].nombre == "HIERO") 
			{
				fuerzaEnemigo.text = 85.ToString();
				velocidadEnemigo.text = 87.ToString();
			}

			if (itemList [i].nombre == "ALASTOR") 
			{
				fuerzaEnemigo.text = 90.ToString();
				velocidadEnemigo.text = 90.ToString();
			}

			// Flips isHidden from false to true or from true to false, so the same click opens or
			// closes the panel depending on its current state.
			panelComprar.enabled = true;
			bool isOpen = panelComprar.GetBool("isHidden");
			panelComprar.SetBool("isHidden", !isOpen);

		} 
		else 
		{
			// A locked entry flips the same flag but switches to panelMasNivel, and imagenPlayer2
			// is left unchanged.
			panelComprar.enabled = true;
			bool isOpen = panelComprar.GetBool("isHidden");
			panelComprar.SetBool("isHidden", !isOpen);

			panelPrincipal.SetActive (false);
			panelMasNivel.SetActive (true);
		}
	}

	/// <summary>
	/// Only saves; the enemy written is whichever imagenPlayer2 the last selectable clickEnItem
	/// set, or the loaded value if none was picked.
	/// </summary>
	public void loCompra()
	{
		guardar ();
	}

	/// <summary>
	/// Same isHidden flip as clickEnItem, without changing which inner panel is active.
	/// </summary>
	public void ToggleMenu()
	{
		panelComprar.enabled = true;
		bool isOpen = panelComprar.GetBool("isHidden");
		panelComprar.SetBool("isHidden", !isOpen);
	}



}

/// <summary>
/// Serializable so itemList entries, including haceClick, are edited in the Inspector. nivel is
/// compared with nivelPlayer1; boxeador is shown when reachable and boxeador2 otherwise.
/// </summary>
[System.Serializable]
public class SelecItemEnemigo
{
	public string nombre;
	public int nivel;
	public Sprite candado;
	public Sprite boxeador;
	public Sprite boxeador2;
	public Button.ButtonClickedEvent haceClick;
}
