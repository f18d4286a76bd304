/*
 * Runs the one-player boxer selection screen. It loads saved progress from two binary files, lists
 * every boxer, and lets the player pick an owned boxer, buy a locked one with points, or spend
 * stars to raise strength and agility. Start localizes the texts, then calls cargar, then
 * creaLaLista, so the list is built from the loaded boxeadores data. clickEnItem stores the chosen
 * index in itemSeleccionado, and nivelBoxeador, actDescMas1, loCompra, the two stat purchases and
 * the rewarded-video callback all act on that index. Each change to points, stars or stats is
 * written back through guardar, which rewrites both files.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using SmartLocalization;
using AlpacaSound;

using UnityEngine.Cloud.Analytics;

using Prime31;

public class SelectBoxeador1PManager : MonoBehaviour {
	/// <summary>
	/// Set only by the first instance to reach Awake; any later instance leaves it pointing at the
	/// first one.
	/// </summary>
	public static SelectBoxeador1PManager selectBoxeador1PManager;
	public GoogleAnalyticsV4 googleAnalytics;
	public Text titulo1, titulo2, puntosDisp, puntos, estrellasDisp, volver, comprarPor;
	public Text nombre, si, no, sinPuntos, sinPuntos2, sinEstrellas, sinEstrellas2, sinEstrellas3, video;
	public Text luchasTotalesText, luchasTotales2Text, luchasGanadasText, luchasGanadas2Text, luchasPerdidasText, luchasPerdidas2Text;
	public Text fuerzaText, agilidadText, levelText, precio;

	public Button botonSi, botonNo, botonVideo, botonOk, botonSiSelec;
	public Button botonFuerza, botonAgilidad;

	public Image spritePanel;

	public Animator panelComprar;

	public GameObject estrellas, estrellas2;
	public GameObject camara;

	/// <summary>
	/// itemList and boxeadores are read with the same index i: itemList supplies names, sprites,
	/// prices and click events for display, and boxeadores holds the saved ownership, price and
	/// stats. creaLaLista indexes boxeadores for every itemList position, so boxeadores must have
	/// at least as many entries.
	/// </summary>
	public List<Item> itemList;
	public GameObject boxeadorItem;

	public Transform panelContenido;
	public Transform canvas;

	/// <summary>
	/// videopuntos picks what a finished rewarded video pays in OnV4VCResult. clickEnItem sets it
	/// to true when points are short (reward of 10 points), and the stat purchases set it to false
	/// when stars run out (reward of 2 stars).
	/// </summary>
	public bool musica, sonido, videopuntos;

	/// <summary>
	/// Filled by cargar. The Actuales values are the spendable balances; in this class the Totales
	/// values are only ever increased.
	/// </summary>
	public int luchasTotales, luchasGanadas, luchasPerdidas, puntosTotales, puntosActuales, estrellasTotales, estrellasActuales;

	/// <summary>
	/// Written by nivelBoxeador and saved by guardar as variableInt1 in the second file.
	/// </summary>
	public int nivelPlayer1;

	public GameObject panelTutorial, panelUpdate, panelSinEstrellas, panelSinEstrellas2;

	//Rutas de acceso a los datos del boxeador seleccionado en el gimnasio.
	public string imagenPlayer1;
	public string imagenPlayer2;
	public string imagenRing;

	public List<DatosBoxeadores> boxeadores;
	public List<DatosRings> rings;

	//Variables con las que escibimos textos en el inspector:
	public Text textTutorial, textBienvenido, textAhora, textAgilidad, textFuerza;
	public Text textNivel, textAumenta, textPunto, textEnemigos, textDiviertete;

	LanguageManager language;
	string idiomaSistema;
	/// <summary>
	/// Index of the last clicked item, shared by every method that reads or changes boxeadores.
	/// </summary>
	int itemSeleccionado;
	string rutaArchivo;
	string rutaArchivo2;

	AudioSource sonidoBoton;

	/// <summary>
	/// Awake runs before Start, so both file paths exist before Start calls cargar.
	/// </summary>
	void Awake(){
		if (selectBoxeador1PManager == null){
			selectBoxeador1PManager = this;
		}
		rutaArchivo = Application.persistentDataPath + "/data.dv";
		rutaArchivo2 = Application.persistentDataPath + "/data2.dv";
	}

	void Start () {
		//Evitar que la tablet se apague:
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//Reproducir sonido:
		sonidoBoton = GetComponent<AudioSource> ();

		// The callback is registered before Configure, so any video result is routed to
		// OnV4VCResult.
		AdColony.OnV4VCResult = OnV4VCResult;
		AdColony.Configure ("version:1.0.4,store:google","YOUR_ADCOLONY_APP_ID", "YOUR_ADCOLONY_ZONE_ID");

		//Panel de compra inicialmente invisible:
		Vector3 invisible = new Vector3 (0, 0, 0);
		panelComprar.gameObject.transform.localScale = invisible;

		//Creamos listas de objetos:
		boxeadores = new List<DatosBoxeadores>();
		rings = new List<DatosRings> ();

		//Si es la primera vez que juega mostrar en pantalla tutorial del modo Arcade:
		if (PlayerPrefs.HasKey ("tutorialarcade")) {
			// A stored 0 means the tutorial was not confirmed yet; okTutorial writes 1.
			if (PlayerPrefs.GetInt ("tutorialarcade") == 0) {
				panelTutorial.SetActive (true);
			} else {
				panelTutorial.SetActive (false);
			}
		} else {
			// First run: the key is created as 0 so the tutorial keeps showing until okTutorial is
			// pressed.
			PlayerPrefs.SetInt ("tutorialarcade", 0);
			PlayerPrefs.Save ();
			panelTutorial.SetActive (true);
		}

		//Si el video retro está activo lo activamos en el ring:
		if (MenuManager.menuManager.retroActivo) {
			camara.GetComponent<RetroPixel> ().enabled = true;
		} else {
			camara.GetComponent<RetroPixel> ().enabled = false;
		}

		//Idioma:
		language = LanguageManager.Instance;
		idiomaSistema = language.GetSupportedSystemLanguageCode();
		// If the system language has no translation, the texts fall back to "en".
		if (language.IsLanguageSupported (idiomaSistema)) {
			language.ChangeLanguage (idiomaSistema);
		} else {
			language.ChangeLanguage ("en");
		}

		titulo1.text = language.GetTextValue ("jugador") + " 1";
		titulo2.text = language.GetTextValue ("selecciona");
		puntosDisp.text = language.GetTextValue ("puntos");
		volver.text = language.GetTextValue ("volver");
		comprarPor.text = language.GetTextValue ("comprar");
		si.text = language.GetTextValue ("si");
		no.text = language.GetTextValue ("no");
		sinPuntos.text = language.GetTextValue ("sinPuntos");
		sinPuntos2.text = language.GetTextValue ("sinPuntos2");
		sinEstrellas.text = language.GetTextValue ("sinestrellas");
		sinEstrellas2.text = language.GetTextValue ("sinestrellas2");
		sinEstrellas3.text = language.GetTextValue ("sinestrellas3");
		video.text = language.GetTextValue ("gratis");
		luchasTotalesText.text = language.GetTextValue ("luchasTotales");
		luchasGanadasText.text = language.GetTextValue ("luchasGanadas");
		luchasPerdidasText.text = language.GetTextValue ("luchasPerdidas");
		textAgilidad.text = language.GetTextValue ("agilidad");
		textFuerza.text = language.GetTextValue ("fuerza");
		textTutorial.text = language.GetTextValue ("tutorial");
		textBienvenido.text = language.GetTextValue ("bienvenido");
		textAhora.text = language.GetTextValue ("ahora");
		textNivel.text = language.GetTextValue ("nivel");
		textAumenta.text = language.GetTextValue ("aumenta");
		textPunto.text = language.GetTextValue ("punto");
		textEnemigos.text = language.GetTextValue ("enemigos");
		textDiviertete.text = language.GetTextValue ("diviertete");

		// cargar has to run before the balances are shown and before creaLaLista, because both
		// read the loaded values.
		cargar ();

		puntos.text = puntosActuales.ToString();
		estrellasDisp.text = estrellasActuales.ToString ();

		creaLaLista ();
	}
		
	// Update is called once per frame
	void Update () {
		// On Android the back button arrives as Escape. Saving here keeps the imagenPlayer1 choice
		// made in clickEnItem, which is not saved anywhere else.
		if (Input.GetKeyDown(KeyCode.Escape)){
			guardar ();
			Application.LoadLevel ("Menu");
		}
	}

	/// <summary>
	/// The rewarded-video callback. On success, videopuntos decides the reward: 10 points (then it
	/// re-checks whether the selected boxer is now affordable) or 2 stars (then it reopens the
	/// upgrade panel). A failed result changes nothing.
	/// </summary>
	void OnV4VCResult(bool success, string name , int amount) {
		if (success) {
			if (videopuntos) {
				puntosActuales += 10;
				puntosTotales += 10;
				puntos.text = puntosActuales.ToString();
				guardar ();

				// Example: price 30 and 25 points before the video. The 35 points now cover the
				// price, so the buy buttons appear. With 15 points before the video, the new 25 is
				// still short, so only OK and the "+ 10 pts" message show.
				if(puntosActuales >= boxeadores[itemSeleccionado].precio){
					precio.text = boxeadores [itemSeleccionado].precio.ToString () + " " + language.GetTextValue ("pts");
					botonSi.gameObject.SetActive (true);
					botonNo.gameObject.SetActive (true);
					comprarPor.enabled = true;
					precio.enabled = true; 
					botonVideo.gameObject.SetActive (false);
					sinPuntos.enabled = false;
					sinPuntos2.enabled = false;
				}else {
					botonOk.gameObject.SetActive (true);
					botonSiSelec.gameObject.SetActive (false);
					botonNo.gameObject.SetActive (false);
					botonSi.gameObject.SetActive (false);
					botonVideo.gameObject.SetActive (false);
					sinPuntos.text = "+ "+ 10 +" "+language.GetTextValue ("pts");
					sinPuntos.enabled = true;
					sinPuntos2.enabled = false;
				}

				string escena = "Boxeadores";
				string evento = "Video";

				Dictionary<string, object> eventData = new Dictionary<string, object>();
				eventData.Add("Escena", escena);

				UnityAnalytics.CustomEvent(evento, eventData);
			}else{
				// actDescMas1 is called without nivelBoxeador, so it relies on the levelText left
				// by the last clickEnItem or stat purchase for this boxer.
				estrellasTotales += 2;
				estrellasActuales += 2;
				estrellasDisp.text = estrellasActuales.ToString ();
				actDescMas1 ();
				guardar ();

				panelUpdate.SetActive (true);
				panelSinEstrellas2.SetActive (false);
				panelSinEstrellas.SetActive (false);
				sinEstrellas.enabled = false;
				botonSiSelec.gameObject.SetActive (true);
				botonNo.gameObject.SetActive (true);
				botonVideo.gameObject.SetActive (false);
			}
		} else {
		}
	}

	/// <summary>
	/// Each file is read only if it exists; when a file is missing, the fields it would fill keep
	/// their current values. A file whose content does not deserialize to the expected type makes
	/// Deserialize or the cast throw, and the exception leaves the method.
	/// </summary>
	public void cargar(){
		if (File.Exists (rutaArchivo)) {
			BinaryFormatter bf = new BinaryFormatter ();
			using FileStream file = File.Open (rutaArchivo, FileMode.Open);
			DatosAGuardar data = (DatosAGuardar)bf.Deserialize (file);
			musica = data.musica;
			sonido = data.sonido;
			luchasTotales = data.luchasTotales;
			luchasGanadas = data.luchasGanadas;
			luchasPerdidas = data.luchasPerdidas;
			puntosTotales = data.puntosTotales;
			puntosActuales = data.puntosActuales;
			imagenPlayer1 = data.imagenPlayer1;
			imagenPlayer2 = data.imagenPlayer2;
			imagenRing = data.imagenRing;

			// The loaded lists replace the ones built in Start, including their length, which
			// creaLaLista depends on.
			boxeadores = data.boxeadores;
			rings = data.rings;
			file.Close ();
		}

		// Star balances live in a separate second file, read independently of the first.
		if (File.Exists (rutaArchivo2)) {
			BinaryFormatter bf = new BinaryFormatter ();
			using FileStream file = File.Open (rutaArchivo2, FileMode.Open);
			DatosAGuardar2 data = (DatosAGuardar2)bf.Deserialize (file);
			estrellasTotales = data.estrellasTotales;
			estrellasActuales = data.estrellasActuales;
			file.Close ();
		}
	}

	/// <summary>
	/// File.Create truncates or creates each file, so every call writes a full snapshot of both
	/// files and not an update.
	/// </summary>
	public void guardar(){
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (rutaArchivo);
		DatosAGuardar data = new DatosAGuardar ();

		data.musica = musica;
		data.sonido = sonido;
		data.luchasTotales = luchasTotales;
		data.luchasGanadas = luchasGanadas;
		data.luchasPerdidas = luchasPerdidas;
		data.puntosTotales = puntosTotales;
		data.puntosActuales = puntosActuales;
		data.imagenPlayer1 = imagenPlayer1;
		data.imagenPlayer2 = imagenPlayer2;
		data.imagenRing = imagenRing;

		data.boxeadores = new List<DatosBoxeadores> ();
		data.boxeadores = boxeadores;

		data.rings = new List<DatosRings> ();
		data.rings = rings;

		bf.Serialize (file, data);
		file.Close ();

		BinaryFormatter bf2 = new BinaryFormatter ();
		FileStream file2 = File.Create (rutaArchivo2);
		// The second file carries the star balances, imagenPlayer1 and nivelPlayer1; its other
		// fields are always written with the fixed values below.
		DatosAGuardar2 data2 = new DatosAGuardar2 ();

		data2.estrellasActuales = estrellasActuales;
		data2.estrellasTotales = estrellasTotales;
		data2.jugadorString = imagenPlayer1;
		data2.enemigoString = string.Empty;
		data2.variableBool1 = true;
		data2.variableBool2 = true;
		data2.variableBool3 = true;
		data2.variableBool4 = true;
		data2.variableBool5 = true;
		data2.variableInt1 = nivelPlayer1;
		data2.variableInt2 = 0;
		data2.variableInt3 = 0;
		data2.variableInt4 = 0;
		data2.variableInt5 = 0;
		data2.variableString1 = string.Empty;
		data2.variableString2 = string.Empty;
		data2.variableString3 = string.Empty;
		data2.variableString4 = string.Empty;
		data2.variableString5 = string.Empty;

		bf2.Serialize (file2, data2);
		file2.Close ();
	}

	/// <summary>
	/// Builds the list in two passes over itemList: owned boxers first, then locked ones. Items are
	/// parented to panelContenido in that order, which sets their sibling order, so owned boxers
	/// come first.
	/// </summary>
	public void creaLaLista(){
		for (int i = 0; i < itemList.Count; i++) {
			GameObject nuevoItem = Instantiate (boxeadorItem);
			ItemBoxeador itemBoxeador = nuevoItem.GetComponent<ItemBoxeador> ();

			//Boxeadores ya comprados:
			if (boxeadores [i].disponible) {
				itemBoxeador.candado.enabled = false;
				itemBoxeador.precio.enabled = false;
				itemBoxeador.nombre.enabled = false;
				itemBoxeador.nombre.text = itemList [i].nombre;
				// The GameObject gets the boxer's name because loCompra later finds the item with
				// GameObject.Find by that name.
				nuevoItem.name = itemList [i].nombre;
				itemBoxeador.nombreGrande.text = itemList [i].nombre;
				itemBoxeador.precio.text = itemList [i].precio.ToString () + " " +  language.GetTextValue("pts");
				itemBoxeador.candado.sprite = itemList [i].candado;
				itemBoxeador.boxeador.sprite = itemList [i].boxeador;
				itemBoxeador.boton.onClick = itemList [i].haceClick;
				nuevoItem.transform.SetParent (panelContenido);
				// SetParent keeps world scale by default, which can change localScale under a
				// scaled canvas, so the scale is reset to 1 after parenting.
				nuevoItem.GetComponent<RectTransform> ().localScale = new Vector3 (1,1,1);
			}
		}

		for (int i = 0; i < itemList.Count; i++) {
			GameObject nuevoItem = Instantiate (boxeadorItem);
			ItemBoxeador itemBoxeador = nuevoItem.GetComponent<ItemBoxeador> ();
			//Boxeadores aún no comprados:
			if (boxeadores [i].disponible == false) {
				itemBoxeador.nombreGrande.enabled = false;
				itemBoxeador.nombre.text = itemList [i].nombre;
				nuevoItem.name = itemList [i].nombre;
				itemBoxeador.nombreGrande.text = itemList [i].nombre;
				itemBoxeador.precio.text = itemList [i].precio.ToString () + " " +  language.GetTextValue("pts");
				itemBoxeador.candado.sprite = itemList [i].candado;
				itemBoxeador.boxeador.sprite = itemList [i].boxeador;
				itemBoxeador.boton.onClick = itemList [i].haceClick;
				nuevoItem.transform.SetParent (panelContenido);
				nuevoItem.GetComponent<RectTransform> ().localScale = new Vector3 (1,1,1);
			}
		}
	}

	/// <summary>
	/// First turns off every optional text, button and panel, then turns back on only what fits the
	/// case: an owned boxer, a locked boxer the player cannot afford (with or without a video
	/// offer), or a locked boxer the player can afford. It ends by toggling the purchase panel.
	/// </summary>
	public void clickEnItem(int i){
		itemSeleccionado = i;
		//Apagamos varios textos:
		luchasTotalesText.enabled = false;
		luchasTotales2Text.enabled = false;
		luchasGanadasText.enabled = false;
		luchasGanadas2Text.enabled = false;
		luchasPerdidasText.enabled = false;
		luchasPerdidas2Text.enabled = false;
		botonSiSelec.gameObject.SetActive (false);
		botonSi.gameObject.SetActive (false);
		botonNo.gameObject.SetActive (false);
		botonVideo.gameObject.SetActive (false);
		botonOk.gameObject.SetActive (false);
		comprarPor.enabled = false;
		sinPuntos.enabled = false;
		sinPuntos2.enabled = false;
		sinEstrellas.enabled = false;
		precio.enabled = false;
		panelUpdate.SetActive (false);
		panelSinEstrellas.SetActive (false);

		if(sonido){
			sonidoBoton.Play();
		}

		nombre.text = boxeadores[i].nombre;

		//Boxeador ya comprdo:
		if (boxeadores [i].disponible) {
			// Selecting an owned boxer makes it the player-one choice; Update and the other save
			// paths persist it.
			imagenPlayer1 = itemList [i].nombre;
			luchasTotales2Text.text = boxeadores [i].combates.ToString ();
			luchasGanadas2Text.text = boxeadores [i].cGanados.ToString ();
			luchasPerdidas2Text.text = boxeadores [i].cPerdidos.ToString ();
			luchasTotalesText.enabled = true;
			luchasTotales2Text.enabled = true;
			luchasGanadasText.enabled = true;
			luchasGanadas2Text.enabled = true;
			luchasPerdidasText.enabled = true;
			luchasPerdidas2Text.enabled = true;

			fuerzaText.text = boxeadores [i].fuerza.ToString ();
			agilidadText.text = boxeadores [i].agilidad.ToString ();
			// nivelBoxeador must come before actDescMas1, because actDescMas1 decides which
			// buttons to show from levelText.
			nivelBoxeador ();
			panelUpdate.SetActive (true);
			panelSinEstrellas2.SetActive (false);
			actDescMas1 ();
			botonSiSelec.gameObject.SetActive (true);
			botonNo.gameObject.SetActive (true);
		}else {
			panelUpdate.SetActive (false);
			panelSinEstrellas.SetActive (false);
			panelSinEstrellas2.SetActive (false);
			// Locked boxers always show level 0, whatever stats they store.
			levelText.text = 0.ToString ();
			// Example: price 50 and 30 points means the player is short. With a video available,
			// the offer is shown and videopuntos is set to true so a finished video pays points;
			// otherwise only OK is shown.
			if(puntosActuales < boxeadores [i].precio){
				if (AdColony.IsV4VCAvailable ("YOUR_ADCOLONY_ZONE_ID")) {
					botonNo.gameObject.SetActive (true);
					botonVideo.gameObject.SetActive (true);
					sinPuntos.text = language.GetTextValue ("sinPuntos");
					sinPuntos.enabled = true;
					sinPuntos2.enabled = true;
					videopuntos = true;
				} else {
					botonOk.gameObject.SetActive (true);
					sinPuntos.text = language.GetTextValue ("sinPuntos");
					sinPuntos.enabled = true;
				}
			} else {
				// Enough points: the price and the Yes/No buttons are shown, and Yes leads to
				// loCompra.
				precio.text = boxeadores [i].precio.ToString () + " " + language.GetTextValue ("pts");
				botonOk.gameObject.SetActive (false);
				botonSi.gameObject.SetActive (true);
				botonNo.gameObject.SetActive (true);
				comprarPor.enabled = true;
				precio.enabled = true;
			}
		} 

		spritePanel.sprite = itemList [i].boxeador;
		panelComprar.enabled = true;
		// The flag is flipped and not set, so each call opens the panel if it was hidden and hides
		// it if it was shown.
		bool isHidden = panelComprar.GetBool ("isHidden");
		panelComprar.SetBool ("isHidden", !isHidden);
	}

	/// <summary>
	/// The level comes from the lower of the two stats: if both are above 79 it is 8; if either is
	/// 0 it is 0; otherwise the first band that either stat falls into wins, which is always the
	/// band of the lower stat. Example: fuerza 45 and agilidad 23 gives 3, because 23 lies in
	/// 20..29. A lower stat in 70..79 also gives 8.
	/// </summary>
	void nivelBoxeador(){
		//LEVEL 8
		if (boxeadores [itemSeleccionado].fuerza > 79 && boxeadores [itemSeleccionado].agilidad > 79) {
			levelText.text = 8.ToString ();
			nivelPlayer1 = 8;
		} else if (boxeadores [itemSeleccionado].fuerza == 0 || boxeadores [itemSeleccionado].agilidad == 0) {
			levelText.text = 0.ToString ();
			nivelPlayer1 = 0;
		//LEVEL 1
		} else if ((boxeadores [itemSeleccionado].fuerza > 0 && boxeadores [itemSeleccionado].fuerza < 10) 
			|| (boxeadores [itemSeleccionado].agilidad > 0 && boxeadores [itemSeleccionado].agilidad < 10)) {
			levelText.text = 1.ToString ();
			nivelPlayer1 = 1;
		//LEVEL 2
		} else if ((boxeadores [itemSeleccionado].fuerza > 9 && boxeadores [itemSeleccionado].fuerza < 20) 
			|| (boxeadores [itemSeleccionado].agilidad > 9 && boxeadores [itemSeleccionado].agilidad < 20)) {
			levelText.text = 2.ToString ();
			nivelPlayer1 = 2;
		//LEVEL 3
		} else if ((boxeadores [itemSeleccionado].fuerza > 19 && boxeadores [itemSeleccionado].fuerza < 30) 
			|| (boxeadores [itemSeleccionado].agilidad > 19 && boxeadores [itemSeleccionado].agilidad < 30)) {
			levelText.text = 3.ToString ();
			nivelPlayer1 = 3;
		//LEVEL 4
		} else if ((boxeadores [itemSeleccionado].fuerza > 29 && boxeadores [itemSeleccionado].fuerza < 40) 
			|| (boxeadores [itemSeleccionado].agilidad > 29 && boxeadores [itemSeleccionado].agilidad < 40)) {
			levelText.text = 4.ToString ();
			nivelPlayer1 = 4;
		//LEVEL 5
		} else if ((boxeadores [itemSeleccionado].fuerza > 39 && boxeadores [itemSeleccionado].fuerza < 50) 
			|| (boxeadores [itemSeleccionado].agilidad > 39 && boxeadores [itemSeleccionado].agilidad < 50)) {
			levelText.text = 5.ToString ();
			nivelPlayer1 = 5;
		//LEVEL 6
		} else if ((boxeadores [itemSeleccionado].fuerza > 49 && boxeadores [itemSeleccionado].fuerza < 60) 
			|| (boxeadores [itemSeleccionado].agilidad > 49 && boxeadores [itemSeleccionado].agilidad < 60)) {
			levelText.text = 6.ToString ();
			nivelPlayer1 = 6;
		//LEVEL 7
		} else if ((boxeadores [itemSeleccionado].fuerza > 59 && boxeadores [itemSeleccionado].fuerza < 70) 
			|| (boxeadores [itemSeleccionado].agilidad > 59 && boxeadores [itemSeleccionado].agilidad < 70)) {
			levelText.text = 7.ToString ();
			nivelPlayer1 = 7;
			//LEVEL 8
		} else if ((boxeadores [itemSeleccionado].fuerza > 69 && boxeadores [itemSeleccionado].fuerza < 80) 
			|| (boxeadores [itemSeleccionado].agilidad > 69 && boxeadores [itemSeleccionado].agilidad < 80)) {
			levelText.text = 8.ToString ();
			nivelPlayer1 = 8;
		}
	}

	/// <summary>
	/// Hides the upgrade button of the stat that has already reached the start of the next band
	/// while the other stat is still below it, so raising the lagging stat is the only way up a
	/// level. Example: level 3 with fuerza 30 and agilidad 25 hides the strength button and keeps
	/// the agility button. It reads levelText, so it must run after nivelBoxeador.
	/// </summary>
	void actDescMas1(){
		if (levelText.text == "0") {
			// At level 0, fuerza 1 with agilidad 0 hides the strength button, leaving only agility
			// to raise.
			if (boxeadores [itemSeleccionado].fuerza == 1 && boxeadores [itemSeleccionado].agilidad == 0) {
				botonFuerza.gameObject.SetActive (false);
			}else {
				botonFuerza.gameObject.SetActive (true);
			}
			if (boxeadores [itemSeleccionado].agilidad == 1 && boxeadores [itemSeleccionado].fuerza == 0) {
				botonAgilidad.gameObject.SetActive (false);
			}else {
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if (levelText.text == "1") {
			if (boxeadores [itemSeleccionado].fuerza > 9 && boxeadores [itemSeleccionado].agilidad < 10) {
				botonFuerza.gameObject.SetActive (false);
			}else {
				botonFuerza.gameObject.SetActive (true);
			}
			if (boxeadores [itemSeleccionado].agilidad > 9 && boxeadores [itemSeleccionado].fuerza < 10) {
				botonAgilidad.gameObject.SetActive (false);
			}else {
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if (levelText.text == "2") {
			if (boxeadores [itemSeleccionado].fuerza > 19 && boxeadores [itemSeleccionado].agilidad < 20) {
				botonFuerza.gameObject.SetActive (false);
			}else {
				botonFuerza.gameObject.SetActive (true);
			}
			if (boxeadores [itemSeleccionado].agilidad > 19 && boxeadores [itemSeleccionado].fuerza < 20) {
				botonAgilidad.gameObject.SetActive (false);
			}else {
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if (levelText.text == "3") {
			if (boxeadores [itemSeleccionado].fuerza > 29 && boxeadores [itemSeleccionado].agilidad < 30) {
				botonFuerza.gameObject.SetActive (false);
			}else {
				botonFuerza.gameObject.SetActive (true);
			}
			if (boxeadores [itemSeleccionado].agilidad > 29 && boxeadores [itemSeleccionado].fuerza < 30) {
				botonAgilidad.gameObject.SetActive (false);
			}else {
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if (levelText.text == "4") {
			if (boxeadores [itemSeleccionado].fuerza > 39 && boxeadores [itemSeleccionado].agilidad < 40) {
				botonFuerza.gameObject.SetActive (false);
			}else {
				botonFuerza.gameObject.SetActive (true);
			}
			if (boxeadores [itemSeleccionado].agilidad > 39 && boxeadores [itemSeleccionado].fuerza < 40) {
				botonAgilidad.gameObject.SetActive (false);
			}else {
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if (levelText.text == "5") {
			if (boxeadores [itemSeleccionado].fuerza > 49 && boxeadores [itemSeleccionado].agilidad < 50) {
				botonFuerza.gameObject.SetActive (false);
			}else {
				botonFuerza.gameObject.SetActive (true);
			}
			if (boxeadores [itemSeleccionado].agilidad > 49 && boxeadores [itemSeleccionado].fuerza < 50) {
				botonAgilidad.gameObject.SetActive (false);
			}else {
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if (levelText.text == "6") {
			if (boxeadores [itemSeleccionado].fuerza > 59 && boxeadores [itemSeleccionado].agilidad < 60) {
				botonFuerza.gameObject.SetActive (false);
			}else {
				botonFuerza.gameObject.SetActive (true);
			}
			if (boxeadores [itemSeleccionado].agilidad > 59 && boxeadores [itemSeleccionado].fuerza < 60) {
				botonAgilidad.gameObject.SetActive (false);
			}else {
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if (levelText.text == "7") {
			if (boxeadores [itemSeleccionado].fuerza > 69 && boxeadores [itemSeleccionado].agilidad < 70) {
				botonFuerza.gameObject.SetActive (false);
			}else {
				botonFuerza.gameObject.SetActive (true);
			}
			if (boxeadores [itemSeleccionado].agilidad > 69 && boxeadores [itemSeleccionado].fuerza < 70) {
				botonAgilidad.gameObject.SetActive (false);
			}else {
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		// At level 8, both buttons hide once both stats are above 79; otherwise the stat already
		// above 79 is the one hidden.
		if (levelText.text == "8") {
			if (boxeadores [itemSeleccionado].fuerza > 79 && boxeadores [itemSeleccionado].agilidad > 79) {
				botonAgilidad.gameObject.SetActive (false);
				botonFuerza.gameObject.SetActive (false);
			} else {
				if (boxeadores [itemSeleccionado].fuerza > 79 && boxeadores [itemSeleccionado].agilidad < 80) {
					botonFuerza.gameObject.SetActive (false);
				} else {
					botonFuerza.gameObject.SetActive (true);
				}
				if (boxeadores [itemSeleccionado].agilidad > 79 && boxeadores [itemSeleccionado].fuerza < 80) {
					botonAgilidad.gameObject.SetActive (false);
				} else {
					botonAgilidad.gameObject.SetActive (true);
				}
			}
		}
	}

	/// <summary>
	/// Does not check the balance itself; clickEnItem shows the Yes button only when puntosActuales
	/// covers the price. The purchase is saved before the list item is updated.
	/// </summary>
	public void loCompra(){
		boxeadores [itemSeleccionado].disponible = true;
		puntosActuales = puntosActuales - boxeadores [itemSeleccionado].precio;
		puntos.text = puntosActuales.ToString ();
		guardar ();

		//Apagamos la imagen de candado y los textos de nombre y precio:
		GameObject nuevoItem = GameObject.Find (boxeadores [itemSeleccionado].nombre);
		ItemBoxeador itemBoxeador = nuevoItem.GetComponent<ItemBoxeador> ();

		//Estrellas con brillo:
		GameObject estre = GameObject.Instantiate (estrellas);
		GameObject estre2 = GameObject.Instantiate (estrellas2);
		estre.transform.position = nuevoItem.transform.position;
		estre2.transform.position = nuevoItem.transform.position;
		estre.transform.SetParent (canvas);
		estre2.transform.SetParent (canvas);

		itemBoxeador.candado.enabled = false;
		itemBoxeador.precio.enabled = false;
		itemBoxeador.nombre.enabled = false;
		itemBoxeador.nombreGrande.enabled = true;

		//Logros:
		if (PlayServicesController.Instance.EstaLogeado ()) {
			PlayServicesController.Instance.compBoxBoxeadores ();
		}

	}

	//Comprar por estrellas (1 aumento en la habilidad)
	public void compraAgilidad(){
		if (estrellasActuales != 0) {
			estrellasActuales--;
			boxeadores [itemSeleccionado].agilidad++;
			estrellasDisp.text = estrellasActuales.ToString ();
			agilidadText.text = boxeadores [itemSeleccionado].agilidad.ToString ();
			nivelBoxeador ();
			actDescMas1 ();
			guardar ();
		} else {
			sinEstrellas.enabled = true;
			panelUpdate.SetActive (false);
			if (AdColony.IsV4VCAvailable ("YOUR_ADCOLONY_ZONE_ID")) {
				panelSinEstrellas.SetActive (true);
				botonNo.gameObject.SetActive (true);
				botonVideo.gameObject.SetActive (true);
				botonSiSelec.gameObject.SetActive (false);
				videopuntos = false;
			} else {
				botonOk.gameObject.SetActive (true);
				botonSiSelec.gameObject.SetActive (false);
				botonNo.gameObject.SetActive (false);
				botonVideo.gameObject.SetActive (false);
			}
		}
	}
	//Comprar por estrellas (1 aumento en la habilidad)
	public void compraFuerza(){
		// Same flow as compraAgilidad, applied to fuerza.
		if (estrellasActuales != 0) {
			estrellasActuales--;
			boxeadores [itemSeleccionado].fuerza++;
			estrellasDisp.text = estrellasActuales.ToString ();
			fuerzaText.text = boxeadores [itemSeleccionado].fuerza.ToString ();
			nivelBoxeador ();
			actDescMas1 ();
			guardar ();
		} else {
			sinEstrellas.enabled = true;
			panelUpdate.SetActive (false);
			if (AdColony.IsV4VCAvailable ("YOUR_ADCOLONY_ZONE_ID")) {
				panelSinEstrellas.SetActive (true);
				botonNo.gameObject.SetActive (true);
				botonVideo.gameObject.SetActive (true);
				botonSiSelec.gameObject.SetActive (false);
				videopuntos = false;
			} else {
				botonOk.gameObject.SetActive (true);
				botonSiSelec.gameObject.SetActive (false);
				botonNo.gameObject.SetActive (false);
				botonVideo.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Enables the animator before flipping isHidden, the same toggle clickEnItem ends with.
	/// </summary>
	public void ToggleMenu(){
		panelComprar.enabled = true;
		bool isHidden = panelComprar.GetBool ("isHidden");
		panelComprar.SetBool ("isHidden", !isHidden);
	}

	//Botón OK del tutorial:
	public void okTutorial(){
		// Stores 1 so Start hides the tutorial on later visits.
		PlayerPrefs.SetInt ("tutorialarcade", 1);
		PlayerPrefs.Save ();
		panelTutorial.SetActive (false);
	}
}
