/*
 * Runs the ring-selection screen: it loads saved progress from a binary file, builds a scrolling
 * list of ring tiles, and drives a buy/select panel. Clicking a tile calls clickEnItem, which
 * records the index and picks which panel controls to show. Buying through loCompra, or watching a
 * rewarded video through OnV4VCResult, changes the points and saves the whole state again. The
 * screen's state lives in the public save fields, so cargar must run before any guardar, because
 * guardar writes every field back.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Cloud.Analytics;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using SmartLocalization;


public class SelecRingManager : MonoBehaviour
{
	/// <summary>
	/// Static handle to the first instance that wakes; later instances never replace it.
	/// </summary>
	public static SelecRingManager selecRingManager;

	public GoogleAnalyticsV4 googleAnalytics;

	public Text titulo, puntosDisp, puntos, volver;
	public Text comprarPor, nombre, si, siSelec, no, sinPuntos, sinPuntos2, video, precio;

	public Button botonSi, botonSiSelec, botonNo, botonVideo, botonOk;
	public Image spritePanel, spritePanel2;
	public Animator panelComprar;

	public GameObject estrellas, estrellas2;

	public GameObject camara;

	/// <summary>
	/// Display data read in parallel with rings by the same index, so rings needs at least as many
	/// entries as this list.
	/// </summary>
	public List<ItemDeRing> itemList;
	public GameObject ringItem;
	public Transform panelContenido;
	public Transform canvas;

	private LanguageManager language;
	private string idiomaSistema;

	// datos para guardar/cargar

	public bool musica, sonido;
	public int luchasTotales, luchasGanadas, luchasPerdidas;
	public int puntosTotales, puntosActuales;
	public string imagenPlayer1, imagenPlayer2, imagenRing;
	public List<DatosBoxeadores> boxeadores;
	public List<DatosRings> rings;

	/// <summary>
	/// Index into rings and itemList set by clickEnItem; loCompra and OnV4VCResult act on whichever
	/// ring it points to.
	/// </summary>
	private int itemSeleccionado;
	private string rutaArchivo;

	private AudioSource sonidoBoton;

	protected virtual void Awake ()
	{
		if (selecRingManager == null) {
			selecRingManager = this;
		}
		// Built in Awake so the path exists before Start calls cargar.
		rutaArchivo = Application.persistentDataPath + "/data.dv";
	}

	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		sonidoBoton = GetComponent<AudioSource> ();

		AdColony.OnV4VCResult = OnV4VCResult;
		AdColony.Configure ("version:1.0.4,store:google", "ADCOLONY_APP_ID", new string[] { "ADCOLONY_ZONE_ID" });

		Vector3 temporal = new Vector3 (0, 0, 0);
		// Zero scale keeps the buy panel invisible until the animator first runs.
		panelComprar.gameObject.transform.localScale = temporal;

		// Empty lists stay in place only when no save file exists; cargar replaces them otherwise.
		boxeadores = new List<DatosBoxeadores> ();
		rings = new List<DatosRings> ();

		if (MenuManager.menuManager.retroActivo) {
			camara.GetComponent<AlpacaSound.RetroPixel> ().enabled = true;
		} else {
			camara.GetComponent<AlpacaSound.RetroPixel> ().enabled = false;
		}

		language = LanguageManager.Instance;
		idiomaSistema = language.GetSupportedSystemLanguageCode ();
		if (language.IsLanguageSupported (idiomaSistema)) {
			language.ChangeLanguage (idiomaSistema);
		} else {
			language.ChangeLanguage ("en");
		}

		titulo.text = language.GetTextValue ("rings");
		puntosDisp.text = language.GetTextValue ("puntos");
		volver.text = language.GetTextValue ("volver");
		comprarPor.text = language.GetTextValue ("comprar");
		si.text = language.GetTextValue ("si");
		siSelec.text = language.GetTextValue ("si");
		no.text = language.GetTextValue ("no");
		sinPuntos.text = language.GetTextValue ("sinPuntos");
		sinPuntos2.text = language.GetTextValue ("sinPuntos2");
		video.text = language.GetTextValue ("gratis");

		// Loads before the points label and the list are built, since both read the loaded values.
		cargar ();

		puntos.text = puntosActuales.ToString ();

		creaLaLista ();
	}

	void Update ()
	{
		// Saves before leaving so choices made here, such as imagenRing, reach the menu scene.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			guardar ();
			Application.LoadLevel ("Menu");
		}
	}

	/// <summary>
	/// Rewards a finished video with 10 points and re-checks the selected ring. For example, with
	/// 45 points and a price of 50, the new total of 55 is enough, so the buy controls replace the
	/// video button; with 30 points it becomes 40, and only OK plus a "+ 10" note is shown.
	/// </summary>
	void OnV4VCResult (bool success, string name, int amount)
	{
		if (success) {
			puntosActuales = puntosActuales + 10;
			puntosTotales = puntosTotales + 10;
			puntos.text = puntosActuales.ToString ();
			guardar ();

			if (puntosActuales >= rings [itemSeleccionado].precio) {
				precio.text = rings [itemSeleccionado].precio.ToString () + " " + language.GetTextValue ("pts");

				botonSi.gameObject.SetActive (true);
				botonNo.gameObject.SetActive (true);
				comprarPor.enabled = true;
				precio.enabled = true;
				botonVideo.gameObject.SetActive (false);
				sinPuntos.enabled = false;
				sinPuntos2.enabled = false;
			} else {
				botonOk.gameObject.SetActive (true);
				botonNo.gameObject.SetActive (false);
				botonSi.gameObject.SetActive (false);
				botonVideo.gameObject.SetActive (false);
				sinPuntos.text = "+ " + 10 + " " + language.GetTextValue ("pts");
				sinPuntos.enabled = true;
				sinPuntos2.enabled = false;
			}

			// Logs a custom analytics event recording which scene the video was watched from.
			string pantalla = "SelecRing";
			string eventoVideo = "Video";
			Dictionary<string,object> data = new Dictionary<string, object> ();
			data.Add ("Escena", pantalla);
			UnityAnalytics.CustomEvent (eventoVideo, data);
		} else {
			// fallo video
		}
	}

	/// <summary>
	/// Copies every field out of the deserialized save; if the file is missing, all fields keep
	/// their current values.
	/// </summary>
	public void cargar ()
	{

		if (File.Exists (rutaArchivo)) {
			BinaryFormatter formatter = new BinaryFormatter ();
			using FileStream file = File.Open (rutaArchivo, FileMode.Open);
			DatosAGuardar guardado = (DatosAGuardar)formatter.Deserialize (file);

			musica = guardado.musica;
			sonido = guardado.sonido;
			luchasTotales = guardado.luchasTotales;
			luchasGanadas = guardado.luchasGanadas;
			luchasPerdidas = guardado.luchasPerdidas;
			puntosTotales = guardado.puntosTotales;
			puntosActuales = guardado.puntosActuales;
			imagenPlayer1 = guardado.imagenPlayer1;
			imagenPlayer2 = guardado.imagenPlayer2;
			imagenRing = guardado.imagenRing;
			boxeadores = guardado.boxeadores;
			rings = guardado.rings;

			file.Close ();
		}
	}

	/// <summary>
	/// File.Create truncates any existing file, so each call rewrites the full state from the
	/// current fields.
	/// </summary>
	public void guardar ()
	{
		BinaryFormatter formatter = new BinaryFormatter ();
		FileStream file = File.Create (rutaArchivo);
		DatosAGuardar guardado = new DatosAGuardar ();

		guardado.musica = musica;
		guardado.sonido = sonido;
		guardado.luchasTotales = luchasTotales;
		guardado.luchasGanadas = luchasGanadas;
		guardado.luchasPerdidas = luchasPerdidas;
		guardado.puntosTotales = puntosTotales;
		guardado.puntosActuales = puntosActuales;
		guardado.imagenPlayer1 = imagenPlayer1;
		guardado.imagenPlayer2 = imagenPlayer2;
		guardado.imagenRing = imagenRing;
		guardado.boxeadores = new List<DatosBoxeadores> ();
		guardado.boxeadores = boxeadores;
		guardado.rings = new List<DatosRings> ();
		guardado.rings = rings;
		formatter.Serialize (file, guardado);
		file.Close ();
	}

	/// <summary>
	/// Makes two passes so that owned rings come before locked ones inside panelContenido. Each
	/// tile's GameObject name is set to the ring name so that loCompra can find it later with
	/// GameObject.Find.
	/// </summary>
	public void creaLaLista ()
	{
		// Primero pinto las disponibles

		for (int i = 0; i < itemList.Count; i++) {
			GameObject newObject = Instantiate (ringItem) as GameObject;
			ItemRing toQuery = newObject.GetComponent<ItemRing> ();

			if (rings [i].disponible) {

				// Owned tiles hide the lock, price and small name and keep the large name.
				toQuery.candado.enabled = false;
				toQuery.precio.enabled = false;
				toQuery.nombre.enabled = false;
				toQuery.nombre.text = itemList [i].nombre;
				newObject.name = itemList [i].nombre;

				toQuery.nombreGrande.text = itemList [i].nombre;
				toQuery.precio.text = itemList [i].precio.ToString () + " " + language.GetTextValue ("pts");
				toQuery.candado.sprite = itemList [i].candado;
				toQuery.ring.sprite = itemList [i].ring;
				toQuery.boton.onClick = itemList [i].haceClick;
				newObject.transform.SetParent (panelContenido);
				// The scale is reset after parenting, because SetParent keeps the world scale by
				// default and the prefab could otherwise end up resized inside the canvas.
				newObject.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
			}
		}

		// Luego pinto las no disponibles
		for (int i = 0; i < itemList.Count; i++) {
			GameObject newObject = Instantiate (ringItem) as GameObject;
			ItemRing toQuery = newObject.GetComponent<ItemRing> ();

			if (!rings [i].disponible) {
				toQuery.nombreGrande.enabled = false;
				toQuery.nombre.text = itemList [i].nombre;
				newObject.name = itemList [i].nombre;
				toQuery.nombreGrande.text = itemList [i].nombre;
				toQuery.precio.text = itemList [i].precio.ToString () + " " + language.GetTextValue ("pts");
				toQuery.candado.sprite = itemList [i].candado;
				toQuery.ring.sprite = itemList [i].ring;
				toQuery.boton.onClick = itemList [i].haceClick;
				newObject.transform.SetParent (panelContenido);
				newObject.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
			}
		}
	}

	/// <summary>
	/// Hides every panel control, then shows one of four sets: select/no for an owned ring, buy/no
	/// when the points cover the price, video/no when they don't and a video is available, or a
	/// single OK otherwise. For example, 30 points against a price of 50 with no video leads to the
	/// OK-only state.
	/// </summary>
	public void clickEnItem (int i)
	{
		itemSeleccionado = i;
		botonSi.gameObject.SetActive (false);
		botonSiSelec.gameObject.SetActive (false);
		botonNo.gameObject.SetActive (false);
		botonVideo.gameObject.SetActive (false);
		botonOk.gameObject.SetActive (false);
		comprarPor.enabled = false;
		sinPuntos.enabled = false;
		sinPuntos2.enabled = false;
		precio.enabled = false;

		nombre.text = "RING " + rings [i].nombre;

		if (sonido) {
			sonidoBoton.Play ();
		}

		if (rings [i].disponible) {
			// The selection is stored at once, without waiting for confirmation, and is persisted
			// on the next guardar.
			imagenRing = rings [i].nombre;
			spritePanel.sprite = itemList [i].ring;
			spritePanel.enabled = true;
			spritePanel2.enabled = false;

			botonSiSelec.gameObject.SetActive (true);
			botonNo.gameObject.SetActive (true);
		} else {

			spritePanel.enabled = false;
			spritePanel2.sprite = itemList [i].ring;
			spritePanel2.enabled = true;

			if (puntosActuales < rings [i].precio) {
				if (AdColony.IsV4VCAvailable ("ADCOLONY_ZONE_ID")) {
					botonNo.gameObject.SetActive (true);
					botonVideo.gameObject.SetActive (true);
					sinPuntos.text = language.GetTextValue ("sinPuntos");
					sinPuntos.enabled = true;
					sinPuntos2.enabled = true;
				} else {
					botonOk.gameObject.SetActive (true);
					sinPuntos.text = language.GetTextValue ("sinPuntos");
					sinPuntos.enabled = true;
				}
			} else {
				precio.text = rings [i].precio.ToString () + " " + language.GetTextValue ("pts");

				botonSi.gameObject.SetActive (true);
				botonNo.gameObject.SetActive (true);
				comprarPor.enabled = true;
				precio.enabled = true;
			}
		}

		// The animator is enabled before toggling, so the first click starts the show animation
		// from its hidden default.
		panelComprar.enabled = true;
		bool isHidden = panelComprar.GetBool ("isHidden");
		panelComprar.SetBool ("isHidden", !isHidden);
	}

	/// <summary>
	/// Expects clickEnItem to have set itemSeleccionado to a locked, affordable ring. For example,
	/// 120 points minus a price of 50 leaves 70, which is saved at once.
	/// </summary>
	public void loCompra ()
	{
		rings [itemSeleccionado].disponible = true;

		puntosActuales = puntosActuales - rings [itemSeleccionado].precio;
		puntos.text = puntosActuales.ToString ();
		guardar ();

		// Relies on the tile name that creaLaLista gave it, which must match rings[...].nombre.
		GameObject existingObjectInformation = GameObject.Find (rings [itemSeleccionado].nombre);
		ItemRing toQuery = existingObjectInformation.GetComponent<ItemRing> ();

		GameObject cosaEstrellas = Instantiate (estrellas) as GameObject;
		GameObject cosaEstrellas2 = Instantiate (estrellas2) as GameObject;

		cosaEstrellas.transform.position = existingObjectInformation.transform.position;
		cosaEstrellas2.transform.position = existingObjectInformation.transform.position;
		// Star effects are placed at the tile's position and then parented to the canvas so they
		// render with the UI.
		cosaEstrellas.transform.SetParent (canvas);
		cosaEstrellas2.transform.SetParent (canvas);

		toQuery.candado.enabled = false;
		toQuery.precio.enabled = false;
		toQuery.nombre.enabled = false;
		// Turns the locked tile into the owned look without rebuilding the list.
		toQuery.nombreGrande.enabled = true;

		if (PlayServicesController.Instance.EstaLogeado ()) {
			cuentaCompra ();
		}
	}

	/// <summary>
	/// Being virtual, a subclass can change which purchase report is sent; it is only called when
	/// the player is signed in.
	/// </summary>
	protected virtual void cuentaCompra ()
	{
		PlayServicesController.Instance.compRing2P ();
	}

	/// <summary>
	/// Flips the same isHidden flag as clickEnItem, so one call after a click hides the panel
	/// again.
	/// </summary>
	public void ToggleMenu ()
	{
		panelComprar.enabled = true;
		bool isHidden = panelComprar.GetBool ("isHidden");
		panelComprar.SetBool ("isHidden", !isHidden);
	}
}
