/*
 * Drives the boxer shop screen: it loads saved progress from two binary files, builds one button
 * per boxer with unlocked boxers listed before locked ones, and opens a shared detail panel when a
 * boxer is clicked. For a locked boxer the panel offers buying it with points. For an unlocked
 * boxer it offers spending stars on strength and agility. When points or stars run short it offers
 * a rewarded video, and the video callback reads the videopuntos flag set by the panel to decide
 * whether to grant points or stars. Every change to points, stars or boxer stats is followed by
 * guardar, which rewrites both save files.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.UI;
using SmartLocalization;
using UnityEngine.Cloud.Analytics;

public class CompraBoxeadorManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the first instance that wakes; later instances leave it unchanged.
	/// </summary>
	public static CompraBoxeadorManager compraBoxeadorManager;

	public GoogleAnalyticsV4 googleAnalytics;

	public Text titulo;
	public Text puntosDisp;
	public Text puntos;
	public Text estrellasDisp;
	public Text compraRings;
	public Text volver;
	public Text comprarPor;
	public Text nombre;
	public Text si;
	public Text no;
	public Text sinPuntos;
	public Text sinPuntos2;
	public Text sinEstrellas;
	public Text sinEstrellas2;
	public Text sinEstrellas3;
	public Text video;
	public Text luchasTotalesText;
	public Text luchasTotales2Text;
	public Text luchasGanadasText;
	public Text luchasGanadas2Text;
	public Text luchasPerdidasText;
	public Text luchasPerdidas2Text;
	public Text fuerzaText;
	public Text agilidadText;
	public Text levelText;
	public Text precio;

	public Button botonSi;
	public Button botonNo;
	public Button botonVideo;
	public Button botonOk;
	public Button botonFuerza;
	public Button botonAgilidad;

	public Image spritePanel;

	public Animator panelComprar;

	public GameObject estrellas;
	public GameObject estrellas2;

	public GameObject camara;
	/// <summary>
	/// Display data for the shop entries; index i here must match index i of boxeadores, since
	/// creaLaLista and clickEnItem read both lists with the same index.
	/// </summary>
	public List<Item> itemList;
	public GameObject boxeadorItem;
	public Transform panelContenido;
	public Transform canvas;

	public bool musica;
	public bool sonido;
	/// <summary>
	/// Chooses the reward of the next completed video: true grants 10 points and is set when a
	/// locked boxer costs more than the current points. False grants 2 stars and is set when an
	/// unlocked boxer has no stars to spend.
	/// </summary>
	public bool videopuntos;

	public int luchasTotales;
	public int luchasGanadas;
	public int luchasPerdidas;
	/// <summary>
	/// puntosTotales and estrellasTotales only grow in this class, through video rewards, while
	/// purchases and upgrades lower only the Actuales counters.
	/// </summary>
	public int puntosTotales;
	public int puntosActuales;
	public int estrellasTotales;
	public int estrellasActuales;

	public GameObject panelUpdate;
	public GameObject panelSinEstrellas;
	public GameObject panelSinEstrellas2;

	public string imagenPlayer1;
	public string imagenPlayer2;
	public string imagenRing;

	/// <summary>
	/// Replaced by the saved lists in cargar; holds the per-boxer state (unlocked flag, price,
	/// stats, fight counts) that guardar writes back.
	/// </summary>
	public List<DatosBoxeadores> boxeadores;
	public List<DatosRings> rings;

	LanguageManager language;
	string idiomaSistema;
	/// <summary>
	/// Index of the boxer shown in the detail panel; set by clickEnItem and read by the video
	/// callback, nivelBoxeador, actDescMas1, loCompra and the upgrade methods.
	/// </summary>
	int itemSeleccionado;
	string rutaArchivo;
	string rutaArchivo2;

	private AudioSource sonidoBoton;

	void Awake(){

		if (compraBoxeadorManager == null){
			compraBoxeadorManager = this;
		}
		// Paths are built in Awake so they are ready before Start calls cargar.
		rutaArchivo = Application.persistentDataPath + "/data.dv";
		rutaArchivo2 = Application.persistentDataPath + "/data2.dv";
	}
	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		sonidoBoton = GetComponent<AudioSource> ();

		// The callback is registered before Configure so that video results are routed to
		// OnV4VCResult.
		AdColony.OnV4VCResult = OnV4VCResult;
		AdColony.Configure("version:1.0.4,store:google", "YOUR_ADCOLONY_APP_ID", "YOUR_ADCOLONY_ZONE_ID" );

		// The purchase panel starts at zero scale, so it stays invisible until its Animator is
		// toggled by clickEnItem or ToggleMenu.
		Vector3 toScale = new Vector3(0.0f, 0.0f ,0.0f);
		panelComprar.gameObject.transform.localScale = toScale;

		// Empty lists remain in place when cargar finds no save file to replace them.
		boxeadores = new List<DatosBoxeadores> ();
		rings = new List<DatosRings> ();

		// Reads a flag from the MenuManager singleton, so that object must already exist when this
		// scene starts.
		if(MenuManager.menuManager.retroActivo){
			camara.GetComponent<AlpacaSound.RetroPixel>().enabled = true;
		}else{
			camara.GetComponent<AlpacaSound.RetroPixel>().enabled = false;
		}

		language = LanguageManager.Instance;
		idiomaSistema = language.GetSupportedSystemLanguageCode();
		// Falls back to English when the system language has no translation.
		if (language.IsLanguageSupported (idiomaSistema)){
			language.ChangeLanguage(idiomaSistema);
		}else{
			language.ChangeLanguage("en");
		}

		titulo.text = language.GetTextValue("boxeadores");
		puntosDisp.text = language.GetTextValue("puntos");
		compraRings.text = language.GetTextValue("rings");
		volver.text = language.GetTextValue("volver");
		comprarPor.text = language.GetTextValue("comprar");
		si.text = language.GetTextValue("si");
		no.text = language.GetTextValue("no");
		sinPuntos.text = language.GetTextValue("sinPuntos");
		sinPuntos2.text = language.GetTextValue("sinPuntos2");
		sinEstrellas.text = language.GetTextValue("sinestrellas");
		sinEstrellas2.text = language.GetTextValue("sinestrellas2");
		sinEstrellas3.text = language.GetTextValue("sinestrellas3");
		video.text = language.GetTextValue("gratis");
		luchasTotalesText.text = language.GetTextValue("luchasTotales");
		luchasGanadasText.text = language.GetTextValue("luchasGanadas");
		luchasPerdidasText.text = language.GetTextValue("luchasPerdidas");
			
		// cargar must run before the counters are shown and before creaLaLista, which reads each
		// boxer's disponible flag.
		cargar ();
		puntos.text = puntosActuales.ToString ();
		estrellasDisp.text = estrellasActuales.ToString ();

		creaLaLista ();

	}

	void Update(){
		// Escape saves progress before leaving for the Menu scene, so changes made here are
		// written out first.
		if(Input.GetKeyDown(KeyCode.Escape)){
			guardar();
			Application.LoadLevel("Menu");
		}
	}

	/// <summary>
	/// Called by AdColony after a rewarded video; nothing changes when success is false. The name
	/// and amount arguments are not read, and the reward size is fixed here.
	/// </summary>
	void OnV4VCResult( bool success, string name, int amount )
	{
		if ( success ){
			if(videopuntos){
				puntosActuales = puntosActuales + 10;
				puntosTotales = puntosTotales + 10;
				puntos.text = puntosActuales.ToString ();
				guardar ();

				// Example: with 40 points and a price of 50, the video raises points to 50, so 50
				// >= 50 and the buy buttons replace the video offer. At a price of 60 the Ok
				// button and a "+ 10 pts" note are shown instead.
				if(puntosActuales >= boxeadores[itemSeleccionado].precio){
					precio.text = boxeadores [itemSeleccionado].precio.ToString() + " " +language.GetTextValue ("pts");
					botonSi.gameObject.SetActive(true);
					botonNo.gameObject.SetActive(true);
					comprarPor.enabled = true;
					precio.enabled = true;

					botonVideo.gameObject.SetActive(false);
					sinPuntos.enabled = false;
					sinPuntos2.enabled = false;						
				}else{
					botonOk.gameObject.SetActive(true);
					botonNo.gameObject.SetActive(false);
					botonSi.gameObject.SetActive(false);
					botonVideo.gameObject.SetActive(false);
					sinPuntos.text = "+ " +10 + " "+ language.GetTextValue("pts");
					sinPuntos.enabled = true;
					sinPuntos2.enabled = false;
				}
					
				string screenName = "Boxeadores";
				string idVideo = "Video";
				Dictionary<string, object> parametrosV = new Dictionary<string, object>();
				parametrosV.Add("Escena", screenName);

				// Track the event when the user does something interesting
				UnityAnalytics.CustomEvent(idVideo, parametrosV);

			}else{
				// Star reward: after adding 2 stars the upgrade panel is shown again so they can
				// be spent right away.
				estrellasTotales = estrellasTotales + 2;
				estrellasActuales = estrellasActuales + 2;
				estrellasDisp.text = estrellasActuales.ToString();
				guardar();

				panelUpdate.SetActive(true);
				panelSinEstrellas2.SetActive(false);
				panelSinEstrellas.SetActive(false);
				sinEstrellas.enabled = false;
				botonOk.gameObject.SetActive(true);
				botonNo.gameObject.SetActive(false);
				botonVideo.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Each file is read only if it exists; a missing file leaves the matching fields at their
	/// current values. The first file holds settings, fight counts, points, chosen images and the
	/// boxer and ring lists. The second holds the star counters.
	/// </summary>
	public void cargar(){
		if (File.Exists (rutaArchivo)) {
			BinaryFormatter bFormatter = new BinaryFormatter();
			using FileStream file = File.Open(rutaArchivo, FileMode.Open);
			DatosAGuardar datosDelJuego = (DatosAGuardar)bFormatter.Deserialize(file);

			musica = datosDelJuego.musica;
			sonido = datosDelJuego.sonido;
			luchasTotales = datosDelJuego.luchasTotales;
			luchasGanadas = datosDelJuego.luchasGanadas;
			luchasPerdidas = datosDelJuego.luchasPerdidas;
			puntosTotales = datosDelJuego.puntosTotales;
			puntosActuales = datosDelJuego.puntosActuales;
			imagenPlayer1 = datosDelJuego.imagenPlayer1;
			imagenPlayer2 = datosDelJuego.imagenPlayer2;
			imagenRing = datosDelJuego.imagenRing;
			boxeadores = datosDelJuego.boxeadores;
			rings = datosDelJuego.rings;

			file.Close();		
		}
		if (File.Exists (rutaArchivo2)) {
			BinaryFormatter bFormatter = new BinaryFormatter();
			using FileStream file = File.Open(rutaArchivo2, FileMode.Open);
			DatosAGuardar2 datosDelJuego = (DatosAGuardar2)bFormatter.Deserialize(file);

			estrellasTotales = datosDelJuego.estrellasTotales;
			estrellasActuales = datosDelJuego.estrellasActuales;

			file.Close();		
		}
	}

	/// <summary>
	/// File.Create creates or truncates each file, so every call replaces both saves completely.
	/// </summary>
	public void guardar(){
		BinaryFormatter bFormatter = new BinaryFormatter();
		FileStream file = File.Create(rutaArchivo);
		DatosAGuardar datosDelJuego = new DatosAGuardar();

		datosDelJuego.musica = musica;
		datosDelJuego.sonido = sonido;
		datosDelJuego.luchasTotales = luchasTotales;
		datosDelJuego.luchasGanadas = luchasGanadas;
		datosDelJuego.luchasPerdidas = luchasPerdidas;
		datosDelJuego.puntosTotales = puntosTotales;
		datosDelJuego.puntosActuales = puntosActuales;
		datosDelJuego.imagenPlayer1 = imagenPlayer1;
		datosDelJuego.imagenPlayer2 = imagenPlayer2;
		datosDelJuego.imagenRing = imagenRing;

		datosDelJuego.boxeadores = new List<DatosBoxeadores> ();
		// The saved object refers to the live boxeadores and rings lists, so the current in-memory
		// state is what gets serialized.
		datosDelJuego.boxeadores = boxeadores;

		datosDelJuego.rings = new List<DatosRings> ();
		datosDelJuego.rings = rings;

		bFormatter.Serialize (file, datosDelJuego);
		file.Close ();

		BinaryFormatter bFormatter2 = new BinaryFormatter();
		FileStream file2 = File.Create(rutaArchivo2);
		DatosAGuardar2 datosDelJuego2 = new DatosAGuardar2();

		datosDelJuego2.estrellasActuales = estrellasActuales;
		datosDelJuego2.estrellasTotales = estrellasTotales;
		// Every field of the second file other than the star counters is written with a fixed
		// value on each save, so whatever was stored there before is not kept by this method.
		datosDelJuego2.jugadorString = string.Empty;
		datosDelJuego2.enemigoString = string.Empty;
		datosDelJuego2.variableBool1 = true;
		datosDelJuego2.variableBool2 = true;
		datosDelJuego2.variableBool3 = true;
		datosDelJuego2.variableBool4 = true;
		datosDelJuego2.variableBool5 = true;
		datosDelJuego2.variableInt1 = 0;
		datosDelJuego2.variableInt2 = 0;
		datosDelJuego2.variableInt3 = 0;
		datosDelJuego2.variableInt4 = 0;
		datosDelJuego2.variableInt5 = 0;
		datosDelJuego2.variableString1 = string.Empty;
		datosDelJuego2.variableString2 = string.Empty;
		datosDelJuego2.variableString3 = string.Empty;
		datosDelJuego2.variableString4 = string.Empty;
		datosDelJuego2.variableString5 = string.Empty;

		bFormatter2.Serialize (file2, datosDelJuego2);
		file2.Close ();
	}

	/// <summary>
	/// Builds the scroll list in two passes over itemList, so unlocked boxers come first and locked
	/// ones follow. Within each pass the itemList order is kept. Requires boxeadores to have at
	/// least itemList.Count entries.
	/// </summary>
	public void creaLaLista(){
		//Primero los Desbloqueados
		for (var i = 0; i < itemList.Count; i++) {
			if(boxeadores[i].disponible){
				var newitemObject = Instantiate (boxeadorItem);

				ItemBoxeador newItem = newitemObject.GetComponent<ItemBoxeador> ();
				// Unlocked look: the lock, price and small name are hidden, and the large name is
				// left shown.
				newItem.candado.enabled = false;
				newItem.precio.enabled = false;
				newItem.nombre.enabled = false;

				newItem.nombre.text = itemList [i].nombre;
				// Setting the component's name renames its GameObject. loCompra later finds this
				// button with GameObject.Find by the boxer's nombre, so the names in itemList and
				// boxeadores must match.
				newItem.name = itemList [i].nombre;
				newItem.nombreGrande.text = itemList [i].nombre;
				newItem.precio.text = itemList [i].precio.ToString () +" " + language.GetTextValue ("pts");
				newItem.candado.sprite = itemList [i].candado;
				newItem.boxeador.sprite = itemList [i].boxeador;
				// The button reuses the click event stored in the itemList entry instead of wiring
				// one here.
				newItem.boton.onClick = itemList [i].haceClick;
				newitemObject.transform.SetParent (panelContenido);
				// Scale is reset after reparenting so the item keeps its intended size in the
				// content panel.
				newitemObject.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
			}
		}

		//Ahora los Bloqueados
		for (var i = 0; i < itemList.Count; i++) {
			if(!boxeadores[i].disponible){
				var newitemObject = Instantiate (boxeadorItem);

				ItemBoxeador newItem = newitemObject.GetComponent<ItemBoxeador> ();
				// Locked look: only the large name is hidden, while the lock, price and small name
				// stay as the prefab has them.
				newItem.nombreGrande.enabled = false;
				newItem.nombre.text = itemList [i].nombre;
				newItem.name = itemList [i].nombre;
				newItem.nombreGrande.text = itemList [i].nombre;
				newItem.precio.text = itemList [i].precio.ToString () +" " + language.GetTextValue ("pts");
				newItem.candado.sprite = itemList [i].candado;
				newItem.boxeador.sprite = itemList [i].boxeador;
				newItem.boton.onClick = itemList [i].haceClick;
				newitemObject.transform.SetParent (panelContenido);
				newitemObject.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
			}
		}
	}

	/// <summary>
	/// Opens the detail panel for boxer i. It first hides every conditional control, then enables
	/// one set of them. An unlocked boxer gets its stats and the upgrade panel, or a stars video
	/// offer when it has no stars. A locked boxer gets a buy confirmation when points cover its
	/// price, or otherwise a not-enough-points message with either a video offer or just Ok.
	/// </summary>
	public void clickEnItem(int i){
		itemSeleccionado = i;
		luchasTotalesText.enabled = false;
		luchasTotales2Text.enabled = false;
		luchasGanadasText.enabled = false;
		luchasGanadas2Text.enabled = false;
		luchasPerdidasText.enabled = false;
		luchasPerdidas2Text.enabled = false;
		botonOk.gameObject.SetActive (false);
		botonSi.gameObject.SetActive (false);
		botonNo.gameObject.SetActive (false);
		botonVideo.gameObject.SetActive (false);
		comprarPor.enabled = false;
		sinPuntos.enabled = false;
		sinPuntos2.enabled = false;
		sinEstrellas.enabled = false;
		precio.enabled = false;
		panelUpdate.SetActive (false);
		panelSinEstrellas.SetActive (false);

		if(sonido){
			sonidoBoton.Play ();
		} 

		nombre.text = boxeadores [i].nombre;
		if (boxeadores [i].disponible) {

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

			// nivelBoxeador must run before actDescMas1, because actDescMas1 reads the level back
			// from levelText.
			nivelBoxeador ();
			botonOk.gameObject.SetActive (true);

			//si hay video mostramos panel update
			if(AdColony.IsV4VCAvailable("YOUR_ADCOLONY_ZONE_ID")){
				//veric si tienes estrellas, sino video !!
				if(estrellasActuales != 0){
					panelUpdate.SetActive (true);
					panelSinEstrellas2.SetActive (false);
					actDescMas1 ();
				}else{
					panelUpdate.SetActive (false);
					panelSinEstrellas2.SetActive (true);
					botonNo.gameObject.SetActive (true);
					botonVideo.gameObject.SetActive (true);
					botonOk.gameObject.SetActive (false);
					videopuntos = false;
				}
			}else{
				panelUpdate.SetActive (true);
				panelSinEstrellas2.SetActive (false);
				actDescMas1 ();
			}
		} else {
			panelUpdate.SetActive (false);
			panelSinEstrellas.SetActive (false);
			panelSinEstrellas2.SetActive (false);
			levelText.text = 0.ToString ();
			// Example: a price of 100 with 70 points takes this branch; with 100 or more points
			// the buy confirmation is shown.
			if(puntosActuales < boxeadores [i].precio){
				if(AdColony.IsV4VCAvailable("YOUR_ADCOLONY_ZONE_ID")){
					//Si quire le mandamos el mensaje y los botones de no y video
					botonNo.gameObject.SetActive(true);
					botonVideo.gameObject.SetActive(true);
					sinPuntos.text = language.GetTextValue("sinPuntos");
					sinPuntos.enabled = true;
					sinPuntos2.enabled = true;
					videopuntos = true;
				}else{
					//Mostramos message y boton ok
					botonOk.gameObject.SetActive(true);
					sinPuntos.text = language.GetTextValue("sinPuntos");
					sinPuntos.enabled = true;
				}
			}else{
				precio.text = boxeadores [i].precio.ToString () +" " + language.GetTextValue ("pts");
				botonSi.gameObject.SetActive (true);
				botonNo.gameObject.SetActive (true);
				comprarPor.enabled = true;
				precio.enabled = true;
			}
		}
		spritePanel.sprite = itemList [i].boxeador;

		// Each call flips the Animator's isHidden flag, so two calls in a row hide the panel
		// again; ToggleMenu does the same flip.
		panelComprar.enabled = true;
		bool isHidden = panelComprar.GetBool ("isHidden");
		panelComprar.SetBool ("isHidden", !isHidden);
	}

	//Calculo el nivel de los boxeadores
	void nivelBoxeador(){
		// The level comes from the lower of the two stats, because the tests run from the lowest
		// band up and accept a match on either stat. Both stats above 79 give 8, and either stat
		// at 0 gives 0. Otherwise the bands 1–9, 10–19 up to 70–79 give levels 1 to 8. Example:
		// fuerza 85 and agilidad 50 match no earlier test, then agilidad falls in 50–59, so the
		// level is 6. Negative values match nothing and leave levelText unchanged.
		if(boxeadores [itemSeleccionado].fuerza>79 && boxeadores [itemSeleccionado].agilidad>79){
			levelText.text = 8.ToString ();
		}else if(boxeadores [itemSeleccionado].fuerza==0 || boxeadores [itemSeleccionado].agilidad==0){
			levelText.text = 0.ToString ();
		}else if((boxeadores [itemSeleccionado].fuerza>0 && boxeadores [itemSeleccionado].fuerza<10) || (boxeadores [itemSeleccionado].agilidad>0 && boxeadores [itemSeleccionado].agilidad<10)){
			levelText.text = 1.ToString ();
		}else if((boxeadores [itemSeleccionado].fuerza>9 && boxeadores [itemSeleccionado].fuerza<20) || (boxeadores [itemSeleccionado].agilidad>9 && boxeadores [itemSeleccionado].agilidad<20)){
			levelText.text = 2.ToString ();
		}else if((boxeadores [itemSeleccionado].fuerza>19 && boxeadores [itemSeleccionado].fuerza<30) || (boxeadores [itemSeleccionado].agilidad>19 && boxeadores [itemSeleccionado].agilidad<30)){
			levelText.text = 3.ToString ();
		}else if((boxeadores [itemSeleccionado].fuerza>29 && boxeadores [itemSeleccionado].fuerza<40) || (boxeadores [itemSeleccionado].agilidad>29 && boxeadores [itemSeleccionado].agilidad<40)){
			levelText.text = 4.ToString ();
		}else if((boxeadores [itemSeleccionado].fuerza>39 && boxeadores [itemSeleccionado].fuerza<50) || (boxeadores [itemSeleccionado].agilidad>39 && boxeadores [itemSeleccionado].agilidad<50)){
			levelText.text = 5.ToString ();
		}else if((boxeadores [itemSeleccionado].fuerza>49 && boxeadores [itemSeleccionado].fuerza<60) || (boxeadores [itemSeleccionado].agilidad>49 && boxeadores [itemSeleccionado].agilidad<60)){
			levelText.text = 6.ToString ();
		}else if((boxeadores [itemSeleccionado].fuerza>59 && boxeadores [itemSeleccionado].fuerza<70) || (boxeadores [itemSeleccionado].agilidad>59 && boxeadores [itemSeleccionado].agilidad<70)){
			levelText.text = 7.ToString ();
		}else if((boxeadores [itemSeleccionado].fuerza>69 && boxeadores [itemSeleccionado].fuerza<80) || (boxeadores [itemSeleccionado].agilidad>69 && boxeadores [itemSeleccionado].agilidad<80)){
			levelText.text = 8.ToString ();
		}
	}

	/// <summary>
	/// Hides the upgrade button of a stat that has already passed the current level band while the
	/// other stat still lags, so stars go to the lower stat. It reads the level from levelText, so
	/// nivelBoxeador must run first. Example: at level 2 with fuerza 25 and agilidad 15, fuerza
	/// &gt; 19 and agilidad &lt; 20, so the strength button is hidden and only agility can be
	/// raised.
	/// </summary>
	void actDescMas1(){
		if(levelText.text == "0"){
			// At level 0 only the pair fuerza 1, agilidad 0 hides strength, and the mirror pair
			// hides agility; any other combination leaves both buttons shown.
			if(boxeadores [itemSeleccionado].fuerza == 1 && boxeadores [itemSeleccionado].agilidad == 0){
				botonFuerza.gameObject.SetActive (false);
			}else{
				botonFuerza.gameObject.SetActive (true);
			}
			if(boxeadores [itemSeleccionado].agilidad == 1 && boxeadores [itemSeleccionado].fuerza == 0){
				botonAgilidad.gameObject.SetActive (false);
			}else{
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if(levelText.text == "1"){
			if(boxeadores [itemSeleccionado].fuerza > 9 && boxeadores [itemSeleccionado].agilidad < 10){
				botonFuerza.gameObject.SetActive (false);
			}else{
				botonFuerza.gameObject.SetActive (true);
			}
			if(boxeadores [itemSeleccionado].agilidad > 9 && boxeadores [itemSeleccionado].fuerza < 10){
				botonAgilidad.gameObject.SetActive (false);
			}else{
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if(levelText.text == "2"){
			if(boxeadores [itemSeleccionado].fuerza > 19 && boxeadores [itemSeleccionado].agilidad < 20){
				botonFuerza.gameObject.SetActive (false);
			}else{
				botonFuerza.gameObject.SetActive (true);
			}
			if(boxeadores [itemSeleccionado].agilidad > 19 && boxeadores [itemSeleccionado].fuerza < 20){
				botonAgilidad.gameObject.SetActive (false);
			}else{
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if(levelText.text == "3"){
			if(boxeadores [itemSeleccionado].fuerza > 29 && boxeadores [itemSeleccionado].agilidad < 30){
				botonFuerza.gameObject.SetActive (false);
			}else{
				botonFuerza.gameObject.SetActive (true);
			}
			if(boxeadores [itemSeleccionado].agilidad > 29 && boxeadores [itemSeleccionado].fuerza < 30){
				botonAgilidad.gameObject.SetActive (false);
			}else{
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if(levelText.text == "4"){
			if(boxeadores [itemSeleccionado].fuerza > 39 && boxeadores [itemSeleccionado].agilidad < 40){
				botonFuerza.gameObject.SetActive (false);
			}else{
				botonFuerza.gameObject.SetActive (true);
			}
			if(boxeadores [itemSeleccionado].agilidad > 39 && boxeadores [itemSeleccionado].fuerza < 40){
				botonAgilidad.gameObject.SetActive (false);
			}else{
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if(levelText.text == "5"){
			if(boxeadores [itemSeleccionado].fuerza > 49 && boxeadores [itemSeleccionado].agilidad < 50){
				botonFuerza.gameObject.SetActive (false);
			}else{
				botonFuerza.gameObject.SetActive (true);
			}
			if(boxeadores [itemSeleccionado].agilidad > 49 && boxeadores [itemSeleccionado].fuerza < 50){
				botonAgilidad.gameObject.SetActive (false);
			}else{
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if(levelText.text == "6"){
			if(boxeadores [itemSeleccionado].fuerza > 59 && boxeadores [itemSeleccionado].agilidad < 60){
				botonFuerza.gameObject.SetActive (false);
			}else{
				botonFuerza.gameObject.SetActive (true);
			}
			if(boxeadores [itemSeleccionado].agilidad > 59 && boxeadores [itemSeleccionado].fuerza < 60){
				botonAgilidad.gameObject.SetActive (false);
			}else{
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if(levelText.text == "7"){
			if(boxeadores [itemSeleccionado].fuerza > 69 && boxeadores [itemSeleccionado].agilidad < 70){
				botonFuerza.gameObject.SetActive (false);
			}else{
				botonFuerza.gameObject.SetActive (true);
			}
			if(boxeadores [itemSeleccionado].agilidad > 69 && boxeadores [itemSeleccionado].fuerza < 70){
				botonAgilidad.gameObject.SetActive (false);
			}else{
				botonAgilidad.gameObject.SetActive (true);
			}
		}
		if(levelText.text == "8"){
			// Both stats above 79 hide both buttons. Otherwise a stat above 79 loses its button,
			// while a stat still below 80 can be raised.
			if(boxeadores [itemSeleccionado].fuerza > 79 && boxeadores [itemSeleccionado].agilidad > 79){
				botonAgilidad.gameObject.SetActive (false);
				botonFuerza.gameObject.SetActive (false);
			}else{
				if(boxeadores [itemSeleccionado].fuerza > 79 && boxeadores [itemSeleccionado].agilidad < 80){
					botonFuerza.gameObject.SetActive (false);
				}else{
					botonFuerza.gameObject.SetActive (true);
				}
				if(boxeadores [itemSeleccionado].agilidad > 79 && boxeadores [itemSeleccionado].fuerza < 80){
					botonAgilidad.gameObject.SetActive (false);
				}else{
					botonAgilidad.gameObject.SetActive (true);
				}
			}
		}
	}

	/// <summary>
	/// Unlocks the selected boxer and subtracts its price without checking points here. clickEnItem
	/// and OnV4VCResult only show botonSi when the points cover the price. State is saved first,
	/// and the rest only updates the on-screen button.
	/// </summary>
	public void loCompra(){
		boxeadores [itemSeleccionado].disponible = true;
		puntosActuales = puntosActuales - boxeadores [itemSeleccionado].precio;
		puntos.text = puntosActuales.ToString ();
		guardar ();

		// Finds the list button by name, relying on creaLaLista naming each item after its boxer.
		GameObject botonCambio = GameObject.Find (boxeadores[itemSeleccionado].nombre);
		ItemBoxeador boton = botonCambio.GetComponent<ItemBoxeador>();

		// The two star effects are placed at the button's position and parented to the canvas.
		GameObject newE = Instantiate (estrellas);
		GameObject newE2 = Instantiate (estrellas2);
		newE.transform.position = botonCambio.transform.position;
		newE2.transform.position = botonCambio.transform.position;

		newE.transform.SetParent(canvas);	
		newE2.transform.SetParent(canvas);



		// Switches the button to the unlocked look used in creaLaLista's first pass. It stays in
		// its place among the locked ones until the list is rebuilt.
		boton.candado.enabled =false;
		boton.precio.enabled =false;
		boton.nombre.enabled =false;
		boton.nombreGrande.enabled =true;

		//Logro Comprar
		if(PlayServicesController.Instance.EstaLogeado()){
			PlayServicesController.Instance.compBoxBoxeadores();
		}
	}

	/// <summary>
	/// Spends one star to raise agility by one, then recomputes the level and the button visibility
	/// in that order before saving. With zero stars it shows the no-stars message. When a video is
	/// available it also offers a stars video with videopuntos set to false; otherwise only Ok is
	/// shown.
	/// </summary>
	public void compraAgilidad(){
		if(estrellasActuales!=0){
			estrellasActuales--;
			boxeadores [itemSeleccionado].agilidad++;
			estrellasDisp.text = estrellasActuales.ToString();
			agilidadText.text = boxeadores [itemSeleccionado].agilidad.ToString ();
			nivelBoxeador ();
			actDescMas1 ();
			guardar ();
		}else{
			sinEstrellas.enabled = true;
			panelUpdate.SetActive (false);
			if(AdColony.IsV4VCAvailable("YOUR_ADCOLONY_ZONE_ID")){
				//Si no tienes estrellas avisamos y mostramos botones de video
				panelSinEstrellas.SetActive (true);
				botonNo.gameObject.SetActive (true);
				botonVideo.gameObject.SetActive (true);
				botonOk.gameObject.SetActive (false);
				videopuntos = false;
			}else{
				//Sino nos mostramos el error
				botonOk.gameObject.SetActive (true);
				botonNo.gameObject.SetActive (false);
				botonVideo.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Same flow as compraAgilidad, applied to strength.
	/// </summary>
	public void compraFuerza(){
		if(estrellasActuales!=0){
			estrellasActuales--;
			boxeadores [itemSeleccionado].fuerza++;
			estrellasDisp.text = estrellasActuales.ToString();
			fuerzaText.text = boxeadores [itemSeleccionado].fuerza.ToString ();
			nivelBoxeador ();
			actDescMas1 ();
			guardar ();
		}else{
			sinEstrellas.enabled = true;
			panelUpdate.SetActive (false);
			if(AdColony.IsV4VCAvailable("YOUR_ADCOLONY_ZONE_ID")){
				panelSinEstrellas.SetActive (true);
				botonNo.gameObject.SetActive (true);
				botonVideo.gameObject.SetActive (true);
				botonOk.gameObject.SetActive (false);
				videopuntos = false;
			}else{
				botonOk.gameObject.SetActive (true);
				botonNo.gameObject.SetActive (false);
				botonVideo.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Flips isHidden the same way as the end of clickEnItem, without changing any panel content.
	/// </summary>
	public void ToggleMenu(){
		panelComprar.enabled = true;
		bool isHidden = panelComprar.GetBool ("isHidden");
		panelComprar.SetBool ("isHidden", !isHidden);
	}
}
