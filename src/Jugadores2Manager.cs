/*
 * Runs a two-player boxing match scene. Start loads settings and selections from two binary save
 * files, spawns both boxers from prefabs, wires their fist, head and sweat children into the
 * Player1 and Player2 components, and localizes the interface. Each frame, Update runs a 3-2-1
 * countdown that ends the pause, then places and shows a star pickup for each player at score
 * thresholds. Once final is true, Update also animates the end panel and reveals player 1's stars
 * one after another. quitaVida1 and quitaVida2 pick the winner when health runs out, guardar adds
 * the result to the saved totals, and a rewarded-video callback can raise player 1 to three stars.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using SmartLocalization;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Scene controller reached through the static jugadores2Manager field; Awake sets file paths
/// before Start calls cargar, so loading always sees valid paths.
/// </summary>
public class Jugadores2Manager : MonoBehaviour {

	/// <summary>
	/// Set in Awake only while null, so the first instance to wake stays the shared one.
	/// </summary>
	public static Jugadores2Manager jugadores2Manager;
	public GoogleAnalyticsV4 googleAnalytics;
	/// <summary>
	/// Health starts at 100 and the bars show health divided by 100, so full health is bar size 1.
	/// </summary>
	private float salud1=100, salud2=100;
	public Text pausa,pausa2,pausaTitulo;
	public Text pdisp1,pdisp2;
	public Scrollbar health1, health2;
	public int puntosP1, puntosP2;
	public int estrellasP1, estrellasP2;
	public Text puntosP1Text, puntosP2Text;
	/// <summary>
	/// While trigger1 to trigger3 are false, player 1's star shows inside the matching point
	/// window, and trigger4 to trigger6 do the same for player 2; pausar is true from Start until
	/// the countdown ends.
	/// </summary>
	public bool trigger1, trigger2,trigger3,trigger4,trigger5,trigger6,pausar;
	/// <summary>
	/// Each flag lets its posEstrella method move a star only once per match, even though Update
	/// calls it on every frame the score sits on the threshold.
	/// </summary>
	private bool nuevaEstrella1, nuevaEstrella2,nuevaEstrella3,nuevaEstrella4,nuevaEstrella5,nuevaEstrella6;
	public Text continuar,menu;
	public GameObject panelStart,panelPausa;
	public Text haGanado, puntosFinal, ptsFinal, consigueEstrellas;
	public Text menuFin,luchaFin;
	public GameObject el3,el2,el1;
	public GameObject camara;
	public Text tvideo;
	public Animator panelFin;
	public Animator aniEstrella1,aniEstrella2;
	/// <summary>
	/// Countdown stages; Start turns on only stage 3, and each stage hands over to the next when
	/// its animation finishes.
	/// </summary>
	private bool cuentaAtras1,cuentaAtras2,cuentaAtras3;
	/// <summary>
	/// One-shot guards so each countdown stage beeps once rather than on every frame.
	/// </summary>
	private bool suenaPitido1,suenaPitido2,suenaPitido3;
	public Image botonPausa1,botonPausa2;
	/// <summary>
	/// panelFinCargado stays true until the end panel has been opened once; the ponEstrella flags
	/// chain the end-screen star reveals.
	/// </summary>
	private bool panelFinCargado,ponEstrella1,ponEstrella2,ponEstrella3;
	private bool ganadorP1;
	private bool terminaPanel;
	public GameObject estrella1,estrella2,estrellaFin1,estrellaFin2,estrellaFin3;
	public Image estrella1ui,estrella2ui,estrella3ui,estrella4ui,estrella5ui,estrella6ui;
	public Image estrella1uiok,estrella2uiok,estrella3uiok,estrella4uiok,estrella5uiok,estrella6uiok;
	public AudioClip sonidoEstrellas,pitido,campana;
	private bool suenaEstrella1,suenaEstrella2,suenaEstrella3;
	public Button video;
	public GameObject panelVideo;
	/// <summary>
	/// Any code can set these; Update plays the star sound once for each and clears it.
	/// </summary>
	public bool suenaLaEstrella1, suenaLaEstrella2;
	public bool final;
	public Vector2 posicionP1,posicionP2;
	public GameObject ringSprite;

	//FICHERO
	public bool musica,sonido;
	/// <summary>
	/// Persistent stats: cargar fills them from the save files, and guardar adds the match to them
	/// and writes them back.
	/// </summary>
	public int luchasTotales, luchasGanadas, luchasPerdidas;
	public int puntosTotales, puntosActuales;
	public int estrellasTotales, estrellasActuales;
	public string jugadorString, enemigoString;
	public string imagenPlayer1;
	public string imagenPlayer2;
	public string imagenRing;
	public List<DatosBoxeadores> boxeadores;
	public List<DatosRings> rings;
	private SmartLocalization.LanguageManager language;
	private string idiomaSistema;
	private string rutaArchivo;
	private string rutaArchivo2;

	private GameObject player1, player2;
	private GameObject p1Cabeza, p2Cabeza;

	/// <summary>
	/// Order matters here: cargar must run before the ring sprite and prefabs load, because
	/// imagenRing, imagenPlayer1 and imagenPlayer2 come from the save file.
	/// </summary>
	void Start(){
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		boxeadores=new List<DatosBoxeadores> ();
		rings=new List<DatosRings>();
		// The reward callback is registered before AdColony is configured, so a completed video
		// reaches OnV4VCResult.
		AdColony.OnV4VCResult = OnV4VCResult;
		AdColony.Configure("version:1.0.4,store:google", "ADCOLONY_APP_ID", new string[]{"ADCOLONY_ZONE_ID"});
		PlayServicesController.Instance.RequestInterstitial();
		// The retro pixel camera filter follows the menu's setting.
		if(MenuManager.menuManager.retroActivo){
			camara.GetComponent<AlpacaSound.RetroPixel>().enabled=true;
		}else{
			camara.GetComponent<AlpacaSound.RetroPixel>().enabled=false;
		}
		cargar();
		// The sprite path is built by appending the saved ring name, for example
		// "Rings/ring2Player" plus that name.
		ringSprite.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Rings/ring2Player"+imagenRing);
		player1 = Instantiate (Resources.Load<GameObject> ("Prefabs/" + imagenPlayer1));
		player2 = Instantiate (Resources.Load<GameObject> ("Prefabs/" + imagenPlayer2));
		player1.name="PLAYER1";
		player2.name="PLAYER2";
		player1.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
		player2.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
		player1.transform.position=posicionP1;
		player2.transform.position=posicionP2;
		this.GetComponent<Jugadores2Manager> ().player1 = this.player1;
		this.GetComponent<Jugadores2Manager> ().player2 = this.player2;
		player1.AddComponent<Player1> ();
		// Find needs children named exactly Punio1, Punio2, Cabeza and Sudor1; if one is missing,
		// .gameObject throws.
		player1.GetComponent<Player1>().punio1 = player1.transform.Find ("Punio1").gameObject;
		player1.GetComponent<Player1>().punio2 = player1.transform.Find ("Punio2").gameObject;
		p1Cabeza = player1.transform.Find ("Cabeza").gameObject;
		player1.GetComponent<Player1>().cabeza = p1Cabeza;
		player1.GetComponent<Player1>().sudor1 = player1.transform.Find ("Sudor1").gameObject;
		p1Cabeza.AddComponent<CabezaP1> ();
		player2.AddComponent<Player2> ();
		player2.GetComponent<Player2>().punio1 = player2.transform.Find ("Punio1").gameObject;
		player2.GetComponent<Player2>().punio2 = player2.transform.Find ("Punio2").gameObject;
		p2Cabeza = player2.transform.Find ("Cabeza").gameObject;
		player2.GetComponent<Player2>().cabeza = p2Cabeza;
		// Player 2's sweat object also comes from a child named Sudor1.
		player2.GetComponent<Player2>().sudor2 = player2.transform.Find ("Sudor1").gameObject;
		p2Cabeza.AddComponent<CabezaP2> ();
		// The renaming happens after the Find calls above, which still needed the original names;
		// it assumes children 0, 1 and 2 are the two fists and the head.
		player1.transform.GetChild (0).name = "p1Punio1";
		player1.transform.GetChild (1).name = "p1Punio2";
		player1.transform.GetChild (2).name = "p1Cabeza";
		player2.transform.GetChild (0).name = "p2Punio1";
		player2.transform.GetChild (1).name = "p2Punio2";
		player2.transform.GetChild (2).name = "p2Cabeza";
		// A 180 degree turn about X flips player 1 vertically relative to player 2.
		player1.transform.Rotate (180, 0, 0);

		Vector3 vector=new Vector3(0,0,0);
		// Zero scale keeps the end panel invisible until its animation runs.
		panelFin.gameObject.transform.localScale=vector;
		puntosP1 = 0;
		puntosP2 = 0;
		estrellasP1 = 0;
		estrellasP2 = 0;
		nuevaEstrella1=nuevaEstrella2=nuevaEstrella3=nuevaEstrella4=nuevaEstrella5=nuevaEstrella6=true;
		trigger1 = trigger2 = trigger3 = trigger4 = trigger5 = trigger6 = false;
		pausar = true;
		final = false;
		suenaLaEstrella1 = suenaLaEstrella2 = false;
		cuentaAtras1 = cuentaAtras2 = false;
		// The countdown begins at stage 3, and stages 2 and 1 follow through Update.
		cuentaAtras3 = true;
		suenaPitido1=suenaPitido2=suenaPitido3=true;
		panelFinCargado = true;
		ponEstrella1 = ponEstrella2 = ponEstrella3 = false;
		terminaPanel = false;
		suenaEstrella1 = suenaEstrella2 = suenaEstrella3 = true;
		language=LanguageManager.Instance;
		// The device language is used if the localization tables support it; otherwise English is
		// used.
		idiomaSistema=language.GetSupportedSystemLanguageCode();
		if(language.IsLanguageSupported(idiomaSistema))
		{
			language.ChangeLanguage(idiomaSistema);
		}else{
			language.ChangeLanguage("en");
		}
		pausa.text=language.GetTextValue("pausa");
		pausa2.text=language.GetTextValue("pausa");
		pausaTitulo.text=language.GetTextValue("pausa");
		pdisp1.text=language.GetTextValue("pts");
		pdisp2.text=language.GetTextValue("pts");
		continuar.text=language.GetTextValue("continua");
		menu.text=language.GetTextValue("menu");
		tvideo.text=language.GetTextValue("gratis");

	}

	void Awake(){
		if (jugadores2Manager == null) {
			jugadores2Manager = this;
		}

		rutaArchivo = Application.persistentDataPath + "/data.dv";
		rutaArchivo2 = Application.persistentDataPath + "/data2.dv";

	}

	void Update(){
		if (final == true) {
			// This call runs on every frame while final is true.
			PlayServicesController.Instance.muestraPubli ();
			// Runs once per match: it flips the panel's isHidden animator flag and shows the video
			// offer only when a reward video is available.
			if (panelFinCargado == true) {
				panelFin.enabled = true;
				bool isHidden = panelFin.GetBool ("isHidden");
				panelFin.SetBool ("isHidden", !isHidden);
				if (AdColony.IsV4VCAvailable ("ADCOLONY_ZONE_ID")) {
					panelVideo.SetActive (true);
				} else {
					panelVideo.SetActive (false);
				}
				terminaPanel = true;
				panelFinCargado = false;
			}
			if (terminaPanel) {
				// A quarter of the way into the panel animation, the star chain starts if player 1
				// earned any stars.
				if (panelFin.GetCurrentAnimatorStateInfo (0).normalizedTime>= 0.25f) {
					if (estrellasP1 > 0) {
						ponEstrella1 = true;
					}	
					terminaPanel = false;
				}
			}
			// Each star activates, sounds once, and when its animation completes passes on to the
			// next if estrellasP1 allows it; with 2 stars, stars 1 and 2 appear and the chain
			// stops.
			if (ponEstrella1 == true) {
				estrellaFin1.SetActive (true);
				if (sonido == true && suenaEstrella1 == true) {
					AudioSource.PlayClipAtPoint (sonidoEstrellas, new Vector3 (0, 0, 0));
					suenaEstrella1 = false;
				}
				if (estrellaFin1.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
					if (estrellasP1 > 1) {
						ponEstrella2 = true;
					}
				
					ponEstrella1 = false;
				}
			}
			if (ponEstrella2 == true) {
				estrellaFin2.SetActive (true);
				if (sonido == true && suenaEstrella2 == true) {
					AudioSource.PlayClipAtPoint (sonidoEstrellas, new Vector3 (0, 0, 0));
					suenaEstrella2 = false;
				}
				if (estrellaFin2.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
					if (estrellasP1 > 2) {
						ponEstrella3 = true;
					}
				
					ponEstrella2 = false;
				}
			}
			if (ponEstrella3 == true) {
				estrellaFin3.SetActive (true);
				if (sonido == true && suenaEstrella3 == true) {
					AudioSource.PlayClipAtPoint (sonidoEstrellas, new Vector3 (0, 0, 0));
					suenaEstrella3 = false;
				}
				if (estrellaFin3.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
					
					ponEstrella3 = false;
				}
			}
		}
		// Each stage shows its number, beeps once past 35% of its animation, and when the
		// animation finishes hides itself and enables the next stage.
		if (cuentaAtras3 == true) {
			el3.SetActive (true);
			if (el3.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime > 0.35f) {
				if(sonido==true && suenaPitido3==true){
					AudioSource.PlayClipAtPoint (pitido, new Vector3 (0, 0, 0));
					suenaPitido3=false;
				}

			}
			if (el3.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				el3.SetActive (false);
				cuentaAtras3 = false;
				cuentaAtras2 = true;
			}
		}
		if (cuentaAtras2 == true) {
			el2.SetActive (true);
			if (el2.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime > 0.35f) {
				if(sonido==true && suenaPitido2==true){
					AudioSource.PlayClipAtPoint (pitido, new Vector3 (0, 0, 0));
					suenaPitido2=false;
				}

			}
			if (el2.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				el2.SetActive (false);
				cuentaAtras2 = false;
				cuentaAtras1 = true;
			}
		}
		if (cuentaAtras1 == true) {
			el1.SetActive (true);
			if (el1.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime > 0.35f) {
				if(sonido==true && suenaPitido1==true){
					AudioSource.PlayClipAtPoint (pitido, new Vector3 (0, 0, 0));
					suenaPitido1=false;
				}

			}
			// When the last stage ends, the bell sounds, the start panel closes and pausar is
			// cleared so play begins.
			if (el1.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime >= 1) {
				el1.SetActive (false);
				cuentaAtras1 = false;
				if(sonido==true){
					AudioSource.PlayClipAtPoint (campana, new Vector3 (0, 0, 0));
				}

				panelStart.SetActive (false);
				pausar = false;
			}
		}
		if (sonido == true) {
			if (suenaLaEstrella1 == true) {
				AudioSource.PlayClipAtPoint (sonidoEstrellas, new  Vector3 (0, 0, 0));
				suenaLaEstrella1 = false;
			}
			if (suenaLaEstrella2 == true) {
				AudioSource.PlayClipAtPoint (sonidoEstrellas, new  Vector3 (0, 0, 0));
				suenaLaEstrella2 = false;
			}
		}
		puntosP1Text.text = puntosP1.ToString ();
		puntosP2Text.text = puntosP2.ToString ();
		// Exact equality: a score that jumps past 8, 16 or 24 never calls that threshold's
		// positioning, so the star keeps its previous position.
		if (puntosP1 == 8) {
			posEstrella1 ();
		}
		if (puntosP1 == 16) {
			posEstrella2 ();
		}
		if (puntosP1 == 24) {
			posEstrella3 ();
		}
		if (puntosP2 == 8) {
			posEstrella4 ();
		}
		if (puntosP2 == 16) {
			posEstrella5 ();
		}
		if (puntosP2 == 24) {
			posEstrella6 ();
		}

		// Player 1's star shows in the windows 8–12, 16–20 and 24–28 unless that window's trigger
		// is set; a score of 10 with trigger1 false shows estrella1, and a score of 14 hides it.
		if (puntosP1 > 7 && puntosP1 < 13) {
			
			if (trigger1 == false) {
				estrella1.SetActive (true);
			}

		} else if (puntosP1 > 15 && puntosP1 < 21) {
			
			if (trigger2 == false) {
				estrella1.SetActive (true);
			}
		} else if (puntosP1 > 23 && puntosP1 < 29) {
			if (trigger3 == false) {
				estrella1.SetActive (true);
			}
		} else {
			estrella1.SetActive (false);
		}
		if (puntosP2 > 7 && puntosP2 < 13) {
			if (trigger4 == false) {
				estrella2.SetActive (true);
			}

		} else if (puntosP2 > 15 && puntosP2 < 21) {
			if (trigger5 == false) {
				estrella2.SetActive (true);
			}
		} else if (puntosP2 > 23 && puntosP2 < 29) {
			if (trigger6 == false) {
				estrella2.SetActive (true);
			}
		} else {
			estrella2.SetActive (false);
		}
	}

	/// <summary>
	/// Reward top-up for player 1: 0 stars gives +6 points, 1 star +4, 2 stars +2, and 3 stars +10
	/// points. Only one branch matches, because estrellasP1 changes only after all the checks. With
	/// 1 star, ponEstrella2 starts; once its animation ends, estrellasP1 is already 3, so star 3
	/// follows. A failed reward changes nothing.
	/// </summary>
	private void OnV4VCResult(bool success, string name, int amount) {
		if (success == true) {
			string tipoJuego=string.Empty;
			if(estrellasP1==0){
				ponEstrella1=true;
				puntosP1+=6;
				consigueEstrellas.text="+ 6 "+language.GetTextValue("pts");
				tipoJuego="2PlayerEstrellas";
			}
			if(estrellasP1==1){
				ponEstrella2=true;
				puntosP1+=4;
				consigueEstrellas.text="+ 4 "+language.GetTextValue("pts");
				tipoJuego="2PlayerEstrellas";
			}
			if(estrellasP1==2){
				ponEstrella3=true;
				puntosP1+=2;
				consigueEstrellas.text="+ 2 "+language.GetTextValue("pts");
				tipoJuego="2PlayerEstrellas";
			}
			if(estrellasP1==3){
				puntosP1+=10;
				consigueEstrellas.text="+ 10 "+language.GetTextValue("pts");
				tipoJuego="2PlayerPuntos";
			}
			// Setting 3 here also stops the video offer text in textosFinal from asking for stars
			// again.
			estrellasP1=3;
			puntosFinal.text=puntosP1.ToString();
			video.gameObject.SetActive(false);
			string eventName = "Video";
			// The analytics event records whether the reward gave stars or only points.
			var eventParameters = new Dictionary<string, object>{{"Escena", tipoJuego}};
			UnityEngine.Cloud.Analytics.UnityAnalytics.CustomEvent(eventName, eventParameters);
			
		} else {}
	}

	/// <summary>
	/// Each file is optional; if a file is missing, its fields keep their current values, including
	/// the empty lists created in Start.
	/// </summary>
	public void cargar (){
		if(File.Exists(rutaArchivo))
		{
			BinaryFormatter bf = new BinaryFormatter ();
			using FileStream file = File.Open (rutaArchivo, FileMode.Open);
			DatosAGuardar datos = (DatosAGuardar)bf.Deserialize (file);
			musica=datos.musica;
			sonido=datos.sonido;
			luchasTotales=datos.luchasTotales;
			luchasGanadas=datos.luchasGanadas;
			luchasPerdidas=datos.luchasPerdidas;
			puntosTotales=datos.puntosTotales;
			puntosActuales=datos.puntosActuales;
			imagenPlayer1=datos.imagenPlayer1;
			imagenPlayer2=datos.imagenPlayer2;
			imagenRing=datos.imagenRing;
			boxeadores=datos.boxeadores;
			rings=datos.rings;
			file.Close();


		}
		if(File.Exists(rutaArchivo2))
		{
			BinaryFormatter bf = new BinaryFormatter ();
			using FileStream file = File.Open (rutaArchivo2, FileMode.Open);
			DatosAGuardar2 datos = (DatosAGuardar2)bf.Deserialize (file);
			estrellasTotales=datos.estrellasTotales;
			estrellasActuales=datos.estrellasActuales;
			jugadorString=datos.jugadorString;
			enemigoString=datos.enemigoString;
			file.Close();
		}
	}

	/// <summary>
	/// Each call adds this match again: the win or loss count, player 1's points and stars, and the
	/// stats of every boxer whose nombre equals imagenPlayer1. It writes both files, then sends the
	/// ranking and achievements if the player is signed in.
	/// </summary>
	public void guardar(){
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (rutaArchivo);
		DatosAGuardar datos = new DatosAGuardar ();
		if(ganadorP1==true){
			luchasGanadas++;
		}else{
			luchasPerdidas++;
		}
		luchasTotales++;
		puntosActuales+=puntosP1;
		puntosTotales+=puntosP1;
		for(int i=0;i<boxeadores.Count;i++){
			if (imagenPlayer1 == boxeadores [i].nombre) {
				boxeadores[i].combates++;
				if(ganadorP1==true){
					boxeadores[i].cGanados++;
				}else{
					boxeadores[i].cPerdidos++;
				}
			}
		}
		datos.musica=musica;
		datos.sonido=sonido;
		datos.luchasTotales=luchasTotales;
		datos.luchasGanadas=luchasGanadas;
		datos.luchasPerdidas=luchasPerdidas;
		datos.puntosTotales=puntosTotales;
		datos.puntosActuales=puntosActuales;
		datos.imagenPlayer1=imagenPlayer1;
		datos.imagenPlayer2=imagenPlayer2;
		datos.imagenRing=imagenRing;
		datos.boxeadores=new List<DatosBoxeadores> ();
		datos.boxeadores=boxeadores;
		datos.rings = new List<DatosRings>();
		datos.rings=rings;
		bf.Serialize (file, datos);
		file.Close();


		BinaryFormatter bf2 = new BinaryFormatter ();
		FileStream file2 = File.Create (rutaArchivo2);
		DatosAGuardar2 datos2=new DatosAGuardar2();
		estrellasActuales+=estrellasP1;
		estrellasTotales+=estrellasP1;
		datos2.estrellasActuales=estrellasActuales;
		datos2.estrellasTotales=estrellasTotales;
		datos2.jugadorString=jugadorString;
		datos2.enemigoString=enemigoString;
		// The spare fields of the second file are always written with fixed values.
		datos2.variableBool1=true;
		datos2.variableBool2=true;
		datos2.variableBool3=true;
		datos2.variableBool4=true;
		datos2.variableBool5=true;
		datos2.variableInt1=0;
		datos2.variableInt2=0;
		datos2.variableInt3=0;
		datos2.variableInt4=0;
		datos2.variableInt5=0;
		datos2.variableString1=string.Empty;
		datos2.variableString2=string.Empty;
		datos2.variableString3=string.Empty;
		datos2.variableString4=string.Empty;
		datos2.variableString5=string.Empty;
		bf2.Serialize (file2, datos2);
		file2.Close();

		if(PlayServicesController.Instance.EstaLogeado()){
			PlayServicesController.Instance.enviaRanking(puntosTotales);
			PlayServicesController.Instance.logros(luchasTotales,puntosTotales,luchasGanadas);
		}

	}

	/// <summary>
	/// Pausing stops time with timeScale 0 and tints both pause buttons yellow; resuming restores
	/// timeScale 1 and white buttons.
	/// </summary>
	public void pausarJuego(){
		pausar = !pausar;
		if (pausar == true) {
			Time.timeScale = 0;
			panelPausa.SetActive (true);
			botonPausa1.color=new Color32(255, 255, 0, 255);
			botonPausa2.color=new Color32(255, 255, 0, 255);
			
		} else {
			panelPausa.SetActive (false);
			Time.timeScale = 1;
			botonPausa1.color=new Color(1,1,1,1);
			botonPausa2.color=new Color(1,1,1,1);
		}
	}

	/// <summary>
	/// Only restores time; pausar and the pause panel are left as they are.
	/// </summary>
	public void pausarJuego2(){
		Time.timeScale = 1;
	}

	/// <summary>
	/// Damage lowers the bar proportionally, so 100 minus 30 gives size 0.7. At 1 or below, the
	/// match ends with player 2 as winner, and any later hit runs the ending again.
	/// </summary>
	public void quitaVida1(float valor){
		salud1 -= valor;
		health1.size = salud1 / 100;
		if (salud1 <= 1) {
			if(sonido==true){
				AudioSource.PlayClipAtPoint (campana, new Vector3 (0, 0, 0));
			}
			Player1.player1.muerto ();
			ganadorP1=false;
			textosFinal();
		}
	}
	/// <summary>
	/// Same as quitaVida1 but for player 2, so reaching 1 or below makes player 1 the winner.
	/// </summary>
	public void quitaVida2(float valor){
		salud2-=valor;
		health2.size = salud2 / 100;
		if (salud2 <= 1) {
			if(sonido==true){
				AudioSource.PlayClipAtPoint (campana, new Vector3 (0, 0, 0));
			}
			Player2.player2.muerto ();
			ganadorP1=true;
			textosFinal();
		}
	}

	/// <summary>
	/// The end texts depend on ganadorP1 and estrellasP1, so the caller sets the winner first;
	/// below 3 stars the offer is for stars, otherwise for points, matching OnV4VCResult.
	/// </summary>
	public void textosFinal(){
		if(ganadorP1==true){
			haGanado.text=language.GetTextValue("gana");
		}else{
			haGanado.text=language.GetTextValue("pierde");
		}
		puntosFinal.text=puntosP1.ToString();
		ptsFinal.text=language.GetTextValue("pts");
		
		if(estrellasP1<3){
			consigueEstrellas.text=language.GetTextValue("consigueestrellas");
		}else{
			consigueEstrellas.text=language.GetTextValue("consiguepuntos");
		}
		menuFin.text=language.GetTextValue("menu");
		luchaFin.text=language.GetTextValue("nuevalucha");
	}

	public void nuevaPelea(){
		// Unused assets are released before the next scene loads.
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("SelecBoxeador1");
	}

	public void irAMenu(){
		Resources.UnloadUnusedAssets();
		Application.LoadLevel ("Menu");
	}

	/// <summary>
	/// posEstrella1 to posEstrella3 all move the same estrella1 object to a random spot in the
	/// lower half (y between -2.2 and 0).
	/// </summary>
	private void posEstrella1(){
		if(nuevaEstrella1==true){
			estrella1.transform.position=new Vector2(Random.Range(-1.8f,1.8f),Random.Range(-2.2f,0));
			nuevaEstrella1=false;
		}
	}

	private void posEstrella2(){
		if(nuevaEstrella2==true){
			estrella1.transform.position=new Vector2(Random.Range(-1.8f,1.8f),Random.Range(-2.2f,0));
			nuevaEstrella2=false;
		}
	}

	private void posEstrella3(){
		if(nuevaEstrella3==true){
			estrella1.transform.position=new Vector2(Random.Range(-1.8f,1.8f),Random.Range(-2.2f,0));
			nuevaEstrella3=false;
		}
	}

	/// <summary>
	/// posEstrella4 to posEstrella6 move estrella2 to a random spot in the upper half (y between 0
	/// and 2.2).
	/// </summary>
	private void posEstrella4(){
		if(nuevaEstrella4==true){
			estrella2.transform.position=new Vector2(Random.Range(-1.8f,1.8f),Random.Range(0f,2.2f));
			nuevaEstrella4=false;
		}
	}

	private void posEstrella5(){
		if(nuevaEstrella5==true){
			estrella2.transform.position=new Vector2(Random.Range(-1.8f,1.8f),Random.Range(0f,2.2f));
			nuevaEstrella5=false;
		}
	}

	private void posEstrella6(){
		if(nuevaEstrella6==true){
			estrella2.transform.position=new Vector2(Random.Range(-1.8f,1.8f),Random.Range(0f,2.2f));
			nuevaEstrella6=false;
		}
	}


}
