using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using SmartLocalization;
using UnityEngine.Cloud.Analytics;
using AlpacaSound;

/// <summary>
/// Serializable lets these entries be set in the Inspector. Entry i in itemList must describe the
/// same fighter as boxeadores[i], since both lists are read with the same index.
/// </summary>
[System.Serializable]
public class SelecItem
{
	public string nombre; // Nombre del personaje seleccionado, esto lo necesito para guardar los personajes que tiene comprado el jugador
	public int precio;
	public Sprite candado;
	public Sprite[] boxeador; // 0 Sonriendo, 1 Pelea
	/// <summary>
	/// Copied onto the list item's button by creaLaLista, replacing the prefab's own onClick.
	/// </summary>
	public Button.ButtonClickedEvent haceClick;
}

public class SelecBoxeador1Manager : MonoBehaviour {
	#region Singleton SelecBoxeador1Manager
	/// <summary>
	/// The first instance to wake keeps the static reference; later ones never replace it.
	/// </summary>
	public static SelecBoxeador1Manager selecBoxeador1Manager;
	#endregion

	#region Analytics
	public GoogleAnalyticsV4 googleAnalytics;
	#endregion

	#region Idioma
	public Text titulo1;
	public Text titulo2;
	public Text puntosDisp;
	public Text puntos;
	public Text volver;
	public Text comprarPor;
	public Text nombre;
	public Text si;
	public Text siSelec;
	public Text no;
	public Text sinPuntos;
	public Text sinPuntos2;
	public Text video;
	public Text precio;
	public Button botonSi;
	public Button botonSiSelec;
	public Button botonNo;
	public Button botonVideo;
	public Button botonOk;
	public Image spritePanel;
	public Image spritePanel2;
	SmartLocalization.LanguageManager language;
	string idiomaSistema; // aqui guardo el idioma de la configuracion regional del dispositivo
	#endregion
	
	#region Selecs del Script
	public Animator panelComprar;
	public GameObject estrellas; // El 1º tipo de estrella
	public GameObject estrellas2; // El 2º tipo de estrella
	public GameObject camara; // Necesario para el efecto retro
	/// <summary>
	/// Index into both itemList and boxeadores. It is set by clickEnItem, and OnV4VCResult and
	/// loCompra use the last value set.
	/// </summary>
	int itemSeleccionado;

	public List<SelecItem> itemList;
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
	public string imagenPlayer1;
	public string imagenPlayer2;
	public string imagenRing;
	public List<DatosBoxeadores> boxeadores;
	public List<DatosRings> rings;
	#endregion

	#region Datos guardados
	string rutaArchivo;
	AudioSource sonidoBoton;
	#endregion

	void Awake(){
		if (selecBoxeador1Manager == null) {
			selecBoxeador1Manager = this;
		}

		// SelecBoxeador2Manager uses the same file, so both selection scenes read and write one
		// save.
		rutaArchivo = Application.persistentDataPath + "/data.dv"; // Ruta del archivo
	}

	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep; // Evitamos que la pantalla se apague
		sonidoBoton = GetComponent<AudioSource> ();
		
		//Inicializamos el código C# para proporcionar recompensas en monedas virtuales
		//En este videojuego hemos nombrado a la moneda virutal en Estados Unidos como puntos
		AdColony.OnV4VCResult = OnV4VCResult;
		// OnV4VCResult above is a static field, so the reward goes to whichever selection scene
		// ran Start last.
		AdColony.Configure(
			"version:1.0.4,store:google", // Esta línea asegura que la información de la build se guarda en el servidor
			"ADCOLONY_APP_ID", // Este es el id de nuestra aplicación
			"ADCOLONY_ZONE_ID" // Esta es la zona de la recompensa de puntos
			);

		// Antes de cargar el panel del boxeador lo dejamos a 0 para que no se vea
		Vector3 escala = new Vector3 (0f, 0f, 0f);
		panelComprar.gameObject.transform.localScale = escala;

		// These stay empty if no save file exists. creaLaLista needs at least itemList.Count
		// entries in boxeadores.
		boxeadores = new List<DatosBoxeadores>();
		rings = new List<DatosRings> ();
		
		// Si retroActiva esta activado activamos el RetroPixel
		if (MenuManager.menuManager.retroActivo == true) {
			camara.GetComponent<RetroPixel>().enabled = true;

		} else {
			camara.GetComponent<RetroPixel>().enabled = false;
		}
		
		#region LocalizationManager
		language = LanguageManager.Instance;
		idiomaSistema = language.GetSupportedSystemLanguageCode();
		// Any system language the app does not support falls back to English.
		if (language.IsLanguageSupported (idiomaSistema)) { // Comprobamos si el idioma esta soportado por la aplicación con la configuración regional del sistema
			language.ChangeLanguage (idiomaSistema);
		} else {
			language.ChangeLanguage ("en");
		}

		titulo1.text = language.GetTextValue("jugador") + " 1";
		titulo2.text = language.GetTextValue("selecciona");
		puntosDisp.text = language.GetTextValue("puntos");
		volver.text = language.GetTextValue ("volver");
		comprarPor.text = language.GetTextValue ("comprar");
		si.text = language.GetTextValue ("si");
		// Both confirm buttons share the "si" text.
		siSelec.text = language.GetTextValue ("si");
		no.text = language.GetTextValue ("no");
		sinPuntos.text = language.GetTextValue("sinPuntos");
		sinPuntos2.text = language.GetTextValue("sinPuntos2");
		video.text = language.GetTextValue("gratis");
		#endregion

		// Carga los datos guardados
		cargar();

		// Muestra los puntos actuales del jugador
		puntos.text = puntosActuales.ToString();
		
		// Must come after cargar, because it reads boxeadores[i].disponible for every itemList
		// index.
		creaLaLista ();
	}
	
	void Update() {
		// Si pulsas el botón atrás del móvil vuelves a la pantalla de inicio
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Saving first keeps imagenPlayer1, which clickEnItem only changes in memory.
			guardar(); // Lo guarda todo
			Application.LoadLevel("Menu");
		}
	}
	
	// Esta función se ejecuta cuando termina la publicidad de dar los puntos (cuando el jugador acaba el video)
	void OnV4VCResult(bool success, string name, int amount)
	{
		// The reward is a fixed 10 points and does not use amount. Example: 25 points plus 10 is
		// 35, which is enough for a price of 30.
		if (success) {
			
			// A los puntos actuales y a los puntos totales le añadimos los puntos por video visto
			puntosActuales = puntosActuales + 10;
			puntosTotales = puntosTotales + 10;
			
			puntos.text = puntosActuales.ToString(); // Cambia los puntos en el panel
			
			guardar (); // Lo guarda todo
			
			// Checks the fighter from the last clickEnItem, because the video was offered for that
			// one.
			if (puntosActuales >= boxeadores[itemSeleccionado].precio) { // Ahora si tenéis suficientes puntos:
				precio.text = boxeadores[itemSeleccionado].precio.ToString() + " " + language.GetTextValue("pts");
				botonSi.gameObject.SetActive (true);
				botonNo.gameObject.SetActive (true);
				
				comprarPor.enabled = true;
				precio.enabled = true;
				
				botonVideo.gameObject.SetActive (false);
				sinPuntos.enabled = false;
				sinPuntos2.enabled = false;
			} else { // Pero si todavía no tenéis los suficientes puntos:
				// Still short, so only OK stays visible and the video button is not offered again.
				botonOk.gameObject.SetActive (true);
				botonNo.gameObject.SetActive (false);
				botonSi.gameObject.SetActive (false);
				botonVideo.gameObject.SetActive (false);
				
				sinPuntos.text = "+ " + 10 + " " + language.GetTextValue("pts"); // 10 puntos por video
				sinPuntos.enabled = true;
				sinPuntos2.enabled = false;
			}

			// The scene name tells this event apart from the same event in SelecBoxeador2.
			string nombreEscena = "SelecBoxeador1";
			string nombreEvento = "Video";
			
			Dictionary<string, object> eventoData = new Dictionary<string, object>();
			eventoData.Add ("Escena", nombreEscena); // De que escena viene el vídeo

			UnityAnalytics.CustomEvent (nombreEvento, eventoData);
			
		} else {
			// El vídeo no se ha podido ver
		}
	}

	/// <summary>
	/// Every field is replaced from the file. With no file the values keep their current state, and
	/// the lists stay as Start left them.
	/// </summary>
	public void cargar(){
		if (File.Exists(rutaArchivo)) {
			
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			using FileStream file = File.Open(rutaArchivo,FileMode.Open);
			DatosAGuardar savedData = (DatosAGuardar) binaryFormatter.Deserialize(file);
			
			musica = savedData.musica;
			sonido = savedData.sonido;
			luchasTotales = savedData.luchasTotales;
			luchasGanadas = savedData.luchasGanadas;
			luchasPerdidas = savedData.luchasPerdidas;
			puntosTotales = savedData.puntosTotales;
			puntosActuales = savedData.puntosActuales;
			imagenPlayer1 = savedData.imagenPlayer1;
			imagenPlayer2 = savedData.imagenPlayer2;
			imagenRing = savedData.imagenRing;
			boxeadores = savedData.boxeadores;
			rings = savedData.rings;

			file.Close();
		}
	}
	
	// Guarda los datos necesarios
	public void guardar(){
		
		// File.Create truncates the file, so every field is rewritten. Player 2 data and rings
		// survive only because cargar loaded them first.
		BinaryFormatter binaryFormatter = new BinaryFormatter ();
		FileStream file = File.Create (rutaArchivo);
		DatosAGuardar savedData = new DatosAGuardar ();
		
		savedData.musica = musica;
		savedData.sonido = sonido;
		savedData.luchasTotales = luchasTotales;
		savedData.luchasGanadas = luchasGanadas;
		savedData.luchasPerdidas = luchasPerdidas;
		savedData.puntosTotales = puntosTotales;
		savedData.puntosActuales = puntosActuales;
		savedData.imagenPlayer1 = imagenPlayer1;
		savedData.imagenPlayer2 = imagenPlayer2;
		savedData.imagenRing = imagenRing;
		savedData.boxeadores = new List<DatosBoxeadores> ();
		savedData.boxeadores = boxeadores;
		savedData.rings = new List<DatosRings> ();
		savedData.rings = rings;
		
		binaryFormatter.Serialize (file, savedData);
		file.Close ();
	}

	// Esta es la función que crea la lista con los objetos
	public void creaLaLista() {
		// Primero creamos los boxeadores disponibles
		for (int i = 0; i < itemList.Count; i++) {
			// Two passes put all unlocked fighters first and locked ones after, each in itemList
			// order.
			GameObject item = Instantiate (boxeadorItem);
			
			ItemBoxeador itemScript = item.GetComponent<ItemBoxeador> ();
			
			if (boxeadores[i].disponible == true) {
				itemScript.candado.enabled = false;
				itemScript.precio.enabled = false;
				itemScript.nombre.enabled = false;
				
				itemScript.nombre.text = itemList [i].nombre;
				// The object's name must equal boxeadores[i].nombre so loCompra can find it by
				// name.
				item.name = itemList [i].nombre;
				itemScript.nombreGrande.text = itemList [i].nombre;
				itemScript.precio.text = itemList [i].precio.ToString () + " " + language.GetTextValue("pts");
				itemScript.candado.sprite = itemList [i].candado;
				itemScript.boxeador.sprite = itemList [i].boxeador [0]; // Muestra el sprite sonriendo
				itemScript.boton.onClick = itemList [i].haceClick;
				
				item.transform.SetParent (panelContenido);
				// SetParent keeps world scale by default, which changes localScale, so it is reset
				// to 1 afterwards.
				Vector3 escala = new Vector3(1f, 1f, 1f);
				item.GetComponent<RectTransform> ().localScale = escala;
			}
		}

		// Y ahora creamos los boxeadores bloqueados
		for (int i = 0; i < itemList.Count; i++) {
			GameObject item = Instantiate (boxeadorItem);
			
			ItemBoxeador itemScript = item.GetComponent<ItemBoxeador> ();
			
			if (boxeadores[i].disponible == false) {
				// Locked items keep the padlock, price and small name, and hide only the large
				// name.
				itemScript.nombreGrande.enabled = false;
				
				itemScript.nombre.text = itemList [i].nombre;
				item.name = itemList [i].nombre;
				itemScript.nombreGrande.text = itemList [i].nombre;
				itemScript.precio.text = itemList [i].precio.ToString () + " " + language.GetTextValue("pts");
				itemScript.candado.sprite = itemList [i].candado;
				itemScript.boxeador.sprite = itemList [i].boxeador [0]; // Muestra el sprite sonriendo
				itemScript.boton.onClick = itemList [i].haceClick;
				
				item.transform.SetParent (panelContenido);
				Vector3 escala = new Vector3(1f, 1f, 1f);
				item.GetComponent<RectTransform> ().localScale = escala;
			}
		}
	}

	// Con esta función activamos el resto
	public void clickEnItem(int i) {
		// i must be valid in both itemList and boxeadores. Everything is hidden first, then only
		// the current branch shows its controls.
		itemSeleccionado = i; // Guardamos en que item has clickado para saber el nombre y mostrar la imagen de ataque

		botonSi.gameObject.SetActive (false);
		botonSiSelec.gameObject.SetActive (false);
		botonNo.gameObject.SetActive (false);
		botonVideo.gameObject.SetActive (false);
		botonOk.gameObject.SetActive (false);
		
		comprarPor.enabled = false;
		sinPuntos.enabled = false;
		sinPuntos2.enabled = false;
		precio.enabled = false;

		// Si el sonido esta activado reproduce el sonido
		if (sonido == true) {
			sonidoBoton.Play();
		}
		
		nombre.text = boxeadores [i].nombre;
		
		// Comprobamos si el boxeador esta disponible
		if (boxeadores[i].disponible == true) {
			// Only an unlocked fighter becomes imagenPlayer1. It reaches the file on the next
			// guardar.
			imagenPlayer1 = itemList[i].nombre;
			spritePanel.sprite = itemList [i].boxeador [1]; // El 0 es el boxeador sonriendo, el 1 es el boxeador atacando
			spritePanel.enabled = true;
			spritePanel2.enabled = false;
			
			botonSiSelec.gameObject.SetActive (true);
			botonNo.gameObject.SetActive (true);
		} else { // Si el boxeador no esta disponible:
			spritePanel.enabled = false;
			spritePanel2.sprite = itemList [i].boxeador [1]; // El 0 es el boxeador sonriendo, el 1 es el boxeador atacando
			spritePanel2.enabled = true;
			
			// A price exactly equal to the points counts as affordable.
			if (puntosActuales < boxeadores [i].precio) { // Si no te llegan los puntos:
				// This zone id must match the one passed to Configure.
				if (AdColony.IsV4VCAvailable( "ADCOLONY_ZONE_ID" )) { // Si AdColony esta disponible:
					
					botonNo.gameObject.SetActive (true);
					botonVideo.gameObject.SetActive (true);
					
					sinPuntos.text = language.GetTextValue("sinPuntos"); // Si no tienes puntos suficientes mostramos estos textos que invitan a ver un vídeo
					sinPuntos.enabled = true;
					sinPuntos2.enabled = true;
				} else { // En caso de no estar disponible el video
					
					botonOk.gameObject.SetActive (true);
					
					sinPuntos.text = language.GetTextValue("sinPuntos");
					sinPuntos.enabled = true;
				}
			} else { // Si tienes los suficientes puntos puedes comprar el boxeador
				precio.text = boxeadores [i].precio.ToString () + " " + language.GetTextValue("pts");
				botonSi.gameObject.SetActive (true);
				botonNo.gameObject.SetActive (true);
				
				comprarPor.enabled = true;
				precio.enabled = true;
			}
		}
		
		panelComprar.enabled = true;
		
		// Flipping the flag makes the same call open a closed panel and close an open one.
		bool isHidden = panelComprar.GetBool("isHidden");
		panelComprar.SetBool("isHidden", !isHidden);
	}

	// Esta función es para cuando el jugador decide comprar el nuevo boxeador
	public void loCompra (){
		// El boxeador seleccionado deja de estar bloqueado
		boxeadores [itemSeleccionado].disponible = true;
		
		// Compra el boxeador y por tanto se le resta los puntos
		puntosActuales = puntosActuales - boxeadores [itemSeleccionado].precio;
		// Example: with 40 points and a price of 30, the screen shows 10.
		puntos.text = puntosActuales.ToString ();
		
		// Saved before the list item and stars are updated.
		guardar();
		
		// Buscamos el objeto que habiamos creado con el nombre del boxeador
		GameObject buscado = GameObject.Find(boxeadores[itemSeleccionado].nombre);
		
		// Found by name because creaLaLista named each item after the fighter.
		ItemBoxeador buscadoScript = buscado.GetComponent<ItemBoxeador> ();

		// Se muestran las estrellas
		GameObject estrella = Instantiate (estrellas);
		GameObject estrella2 = Instantiate (estrellas2);
		estrella.transform.position = buscado.transform.position;
		estrella2.transform.position = buscado.transform.position;
		// With the default SetParent, the world position set above stays where it is.
		estrella.transform.SetParent (canvas);
		estrella2.transform.SetParent (canvas);
		
		// Gives the item the same look as an unlocked item from creaLaLista's first pass. The item
		// keeps its place in the list.
		buscadoScript.candado.enabled = false;
		buscadoScript.precio.enabled = false;
		buscadoScript.nombre.enabled = false;
		buscadoScript.nombreGrande.enabled = true;
		
		// Si el jugador esta logeado envía los logros añadiendo +1 boxeador comprado
		if (PlayServicesController.Instance.EstaLogeado ()) {
			PlayServicesController.Instance.compBox2P ();
		}
	}

	// Esta función es para que cuando le daís a cancelar se oculte el panel
	public void ToggleMenu(){
		// The same flip as in clickEnItem, so cancel closes the panel that a click opened.
		panelComprar.enabled = true;
		
		bool isHidden = panelComprar.GetBool("isHidden");
		panelComprar.SetBool("isHidden", !isHidden);
	}
}
