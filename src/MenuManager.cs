/*
 * Runs the game's main menu: on start it loads saved progress and settings, localizes the labels
 * and pops the menu buttons in one after another, and it also owns the two binary save files.
 * Start reads the PlayerPrefs keys rateus, version and retroboxing, then either upgrades the saves
 * through compruebaVersion or loads them through cargar, which writes default files via guardar
 * and guardarNuevo when one is missing. The button entrance is split between methods scheduled
 * with Invoke, which show an element at half scale and raise its grow flag, and Update, which
 * enlarges each flagged element by 0.1 per frame until a threshold clears the flag. The stat
 * fields and the two lists are the in-memory copy that guardar2 and guardar3 write back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.IO;
using SmartLocalization;
using AlpacaSound;

/// <summary>
/// Unity calls Awake, Start and Update on this component. Nothing in this class calls the public
/// parameterless methods such as botonRateOk, activaRetro, okActualizacion and animaPanel, so they
/// are the entry points left for UI buttons or other scripts.
/// </summary>
public class MenuManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake only while it is still null, so a second instance whose Awake runs while the
	/// first still exists does not replace it.
	/// </summary>
	public static MenuManager menuManager;
    public GoogleAnalyticsV4 googleAnalytics;
    public Text multiplayer;
	public Text jugadores;
	public Text arcade;
	public Text boxeadores;
	public Text estadisticas;
    public Text retro;
    public Text desarrollado;
    public Text tituloText;
    public Text puntosActualesText;
    public Text puntosActuales2Text;
    public Text puntosTotalesText;
    public Text puntosTotales2Text;
    public Text estrellasActualesText;
    public Text estrellasActuales2Text;
    public Text estrellasTotalesText;
    public Text estrellasTotales2Text;
    public Text luchasTotalesText;
    public Text luchasTotales2Text;
    public Text luchasGanadasText;
    public Text luchasGanadas2Text;
    public Text luchasPerdidasText;
    public Text luchasPerdidas2Text;
    public Text actualizacionTitulo;
    public Text actualizacionTexto1;
    public Text actualizacionTexto2;
    public Text rateTitulo;
    public Text rateTexto;
    public Text rateOk;
    public Text rateNo;
 	public Image multiplayerImg;
	public Image jugadoresImg;
	public Image arcadeImg;
	public Image boxeadoresImg;
	public Image estadisticasImg;
	public Image sonidoImg;
	public Image musicaImg;
	public Image rankingImg;
	public Image logrosImg;
	public Image playImg;
    public Image retroImg;
    public AudioClip intro;
    public Animator animPanel;
	public Animator animMulti;
	public Animator animBox;
	public Animator anim2Player;
	public Animator animArcade;
    public GameObject panelActualizacion;
    public GameObject panelRate;
    public GameObject camara;
    /// <summary>
    /// Loaded by cargar and written with every save of data.dv; musica decides whether
    /// aniMultiplayer plays the intro clip.
    /// </summary>
    public bool musica;
    public bool sonido;
    public Sprite retroOn;
    public Sprite retroOff;

    /// <summary>
    /// Fight counters for the stats panel; in this class only cargar copies them into the ...2Text
    /// labels.
    /// </summary>
    public int luchasTotales;
    public int luchasGanadas;
    public int luchasPerdidas;

    /// <summary>
    /// A new profile starts both at 100 (see cargar); puntosTotales above 2000 is what lets
    /// compruebaVersion show the rating panel.
    /// </summary>
    public int puntosTotales;
    public int puntosActuales;

    /// <summary>
    /// Star counts live in the second file, data2.dv, not in data.dv.
    /// </summary>
    public int estrellasTotales;
    public int estrellasActuales;

    /// <summary>
    /// Saved in data2.dv: guardar3 writes the current values, while guardarNuevo always writes
    /// empty strings.
    /// </summary>
    public string jugadorString;
    public string enemigoString;
    public string imagenPlayer1;
    public string imagenPlayer2;
    public string imagenRing;

    /// <summary>
    /// After cargar or guardar these are the very list objects that were deserialized or
    /// serialized, so guardar2 and guardar3 save whatever changes have been made to them.
    /// </summary>
    public List<DatosBoxeadores> listaBoxeadores;
    public List<DatosRings> listaRings;

    LanguageManager language;

    /// <summary>
    /// Language code reported for the device; if IsLanguageSupported rejects it, English is used
    /// instead.
    /// </summary>
    private string idiomaSistema;
    //escala
    private Vector3 escalaMulti;
	/// <summary>
	/// These escala vectors, starting with escalaMulti above, hold the current entrance scale of
	/// one menu element each; Start sets them to (0.5, 0.5, 1) and Update grows x and y while the
	/// matching flag is true.
	/// </summary>
	private Vector3 escalaJugad;
	private Vector3 escalaArcade;
	private Vector3 escalaBox;
	private Vector3 escalaEstad;
    private Vector3 escalaSonido;
    private Vector3 escalaMusic;
    private Vector3 escalaRanking;
    private Vector3 escalaLogros;
    private Vector3 escalaPlay;
    private Vector3 escalaRetro;
	//scala bools
	private bool multiBool;
	/// <summary>
	/// Grow flags, starting with multiBool above: each is raised by its ani method and cleared by
	/// Update once its scale reaches the threshold, so an element grows only between those two
	/// points.
	/// </summary>
	private bool jugadBool;
	private bool arcadeBool;
	private bool boxBool;
	private bool estadBool;
    private bool sonidoBool;
    private bool musicBool;
    private bool rankingBool;
    private bool logrosBool;
    private bool playBool;
    private bool retroBool;
    /// <summary>
    /// Mirrors the retroboxing preference (0 = false) and the enabled state of the camera's
    /// RetroPixel component; Start and activaRetro keep all three in step.
    /// </summary>
    public bool retroActivo;

    /// <summary>
    /// Full paths of the two save files, built in Awake: data.dv holds a DatosAGuardar and data2.dv
    /// a DatosAGuardar2.
    /// </summary>
    string rutaArchivo;
    string rutaArchivo2;
    /// <summary>
    /// Holds the stored PlayerPrefs version read by compruebaVersion; guardar3 branches on it, so
    /// it must be set before that call.
    /// </summary>
    int version;

    /// <summary>
    /// Awake runs before any Start, so the paths and the static reference are ready before Start
    /// loads the saves.
    /// </summary>
    void Awake()
    {
        rutaArchivo = Application.persistentDataPath + "/data.dv";
        rutaArchivo2 = Application.persistentDataPath + "/data2.dv";

        if (menuManager == null)
        {
            menuManager = this;

        }      
    }

    // Use this for initialization
    void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Requests the Play Services sign-in through the controller's singleton before the menu is
        // set up.
        PlayServicesController.Instance.LogeaEnPlayServices();
        Vector3 vectorEscala = new Vector3 (0,0,0);
		// The panel starts at zero scale and stays invisible until its Animator changes it;
		// animaPanel toggles that Animator's Oculto flag.
		animPanel.gameObject.transform.localScale = vectorEscala;
        // Start creates empty lists so the fields are never null; cargar or guardar replaces them
        // a few lines later with the saved or default lists.
        listaBoxeadores = new List<DatosBoxeadores>();
        listaRings = new List<DatosRings>();
        panelActualizacion.SetActive(false);
        panelRate.SetActive(false);

        
        // A missing rateus key means the rating prompt has never been answered. A value of 0
        // allows the prompt, and 1, which both rate buttons set, blocks it for good.
        if (!PlayerPrefs.HasKey("rateus"))
        {
            PlayerPrefs.SetInt("rateus", 0);
            PlayerPrefs.Save();
        }
        
        // A stored version means an existing install, so compruebaVersion may upgrade the saves.
        // Without the key, version 3 is recorded before loading, so a first run never takes the
        // upgrade path and sees neither the update panel nor the rating panel on that launch.
        if (PlayerPrefs.HasKey("version"))
        {
            compruebaVersion();
        }
        else
        {
            PlayerPrefs.SetInt("version", 3);
            PlayerPrefs.Save();
            cargar();
        }

        

        // A stored 0 turns the RetroPixel effect off and shows retroOn; any other value turns it
        // on and shows retroOff. A missing key is written as 0, so the effect starts disabled.
        if (PlayerPrefs.HasKey("retroboxing"))
        {
            if (PlayerPrefs.GetInt("retroboxing") == 0)
            {
                retroActivo = false;
                camara.GetComponent<RetroPixel>().enabled = false;
                retroImg.sprite = retroOn;
            }
            else
            {
                retroActivo = true;
                camara.GetComponent<RetroPixel>().enabled = true;
                retroImg.sprite = retroOff;
            }
            
        }
        else
        {
            PlayerPrefs.SetInt("retroboxing", 0);
            PlayerPrefs.Save();
            retroActivo = false;
            camara.GetComponent<RetroPixel>().enabled = false;
            retroImg.sprite = retroOn;
        }

        //lenguaje

        language = LanguageManager.Instance;
        idiomaSistema = language.GetSupportedSystemLanguageCode();

        // Falls back to English when the device language has no translation.
        if (language.IsLanguageSupported(idiomaSistema))
        {

            language.ChangeLanguage(idiomaSistema);
        }
        else
        {
            language.ChangeLanguage("en");
        }

        // Labels are filled after ChangeLanguage, so GetTextValue returns the strings of the
        // language just chosen.
        multiplayer.text = language.GetTextValue("campeonato");
        jugadores.text = language.GetTextValue("jugadores");
        boxeadores.text = language.GetTextValue("boxeadores");
        estadisticas.text = language.GetTextValue("estadisticas");
        desarrollado.text = language.GetTextValue("desarrollado");
        tituloText.text = language.GetTextValue("titulo");
        puntosActualesText.text = language.GetTextValue("puntosActuales");
        puntosTotalesText.text = language.GetTextValue("puntosTotales");
        estrellasActualesText.text = language.GetTextValue("estrellasActuales");
        estrellasTotalesText.text = language.GetTextValue("estrellasTotales");
        luchasTotalesText.text = language.GetTextValue("luchasTotales");
        luchasGanadasText.text = language.GetTextValue("luchasGanadas");
        luchasPerdidasText.text = language.GetTextValue("luchasPerdidas");
        actualizacionTitulo.text = language.GetTextValue("actualizaciontitulo");
        actualizacionTexto1.text = language.GetTextValue("actualizaciontexto1");
        actualizacionTexto2.text = language.GetTextValue("actualizaciontexto2");
        rateOk.text = language.GetTextValue("si");
        rateNo.text = language.GetTextValue("no");
        rateTitulo.text = language.GetTextValue("ratetitulo");
        rateTexto.text = language.GetTextValue("ratetexto");

        //escala

        multiBool = false;
        jugadBool = false;
        arcadeBool = false;
        boxBool = false;
        estadBool = false;
        sonidoBool = false;
        musicBool = false;
        rankingBool = false;
        logrosBool = false;
        playBool = false;
        retroBool = false;

        // opacidad al 0

        multiplayerImg.enabled = false;
        // All buttons start hidden. Each ani method re-enables its own image and label, except the
        // multiplayer label, which Update shows only once escalaMulti.x reaches 0.9.
        multiplayer.enabled = false;
        jugadoresImg.enabled = false;
		jugadores.enabled = false;
		arcadeImg.enabled = false;
		arcade.enabled = false;
		boxeadoresImg.enabled = false;
		boxeadores.enabled = false;
		estadisticasImg.enabled = false;
		estadisticas.enabled = false;
        sonidoImg.enabled = false;
        musicaImg.enabled = false;
        rankingImg.enabled = false;
        logrosImg.enabled = false;
        playImg.enabled = false;
        retroImg.enabled = false;
        retro.enabled = false;

        //vector escala
        escalaMulti = new Vector3(0.5f, 0.5f, 1.0f);
		// Every element starts its entrance at half size; Update never touches z, so it stays 1.
		escalaJugad = new Vector3(0.5f, 0.5f, 1.0f);
		escalaArcade = new Vector3(0.5f, 0.5f, 1.0f);
		escalaBox = new Vector3(0.5f, 0.5f, 1.0f);
		escalaEstad = new Vector3(0.5f, 0.5f, 1.0f);
        escalaSonido = new Vector3(0.5f, 0.5f, 1.0f);
        escalaMusic = new Vector3(0.5f, 0.5f, 1.0f);
        escalaRanking = new Vector3(0.5f, 0.5f, 1.0f);
        escalaLogros = new Vector3(0.5f, 0.5f, 1.0f);
        escalaLogros = new Vector3(0.5f, 0.5f, 1.0f);
        escalaPlay = new Vector3(0.5f, 0.5f, 1.0f);
        escalaRetro = new Vector3(0.5f, 0.5f, 1.0f);
        //Invoke pattern
        Invoke("aniMultiplayer", 0.2f);
		// The ani calls fire 0.1 s apart, from 0.2 s to 1.2 s, so the buttons appear one at a time
		// in this order; the four Animators are switched on separately at 0.4, 0.6, 0.8 and 1.0 s.
		// Invoke finds methods by their string name, so renaming one of them without updating its
		// string stops it from running.
		Invoke("aniJugadores",0.3f);
		Invoke("aniArcade",0.4f);
		Invoke("aniBoxeadores",0.5f);
		Invoke("aniEstad",0.6f);
        Invoke("aniSonido", 0.7f);
        Invoke("aniMusica", 0.8f);
        Invoke("aniRanking", 0.9f);
        Invoke("aniLogros", 1.0f);
        Invoke("aniPlay", 1.1f);
        Invoke("aniRetro", 1.2f);
        Invoke("animaMulti",0.4f);
		Invoke("anima2Player",0.6f);
		Invoke("animaArcade",0.8f);
		Invoke("animaBox",1.0f);
	}
	/// <summary>
	/// Plays the intro clip once at the world origin if music is on; musica is already loaded by
	/// then, because Start runs cargar before scheduling this. Then shows the image at half scale
	/// and starts its growth.
	/// </summary>
	void aniMultiplayer()
	{
        if (musica == true)
        {
            AudioSource.PlayClipAtPoint(intro, new Vector3(0, 0, 0));
        }
		multiplayerImg.rectTransform.localScale = escalaMulti;
		multiplayerImg.enabled = true;
		multiBool = true;
	}
	/// <summary>
	/// Image and label share one scale vector, so they grow together; aniArcade, aniBoxeadores,
	/// aniEstad and aniRetro follow the same pattern.
	/// </summary>
	void aniJugadores()
	{
        jugadoresImg.rectTransform.localScale = escalaJugad;
        jugadoresImg.enabled = true;
		jugadores.rectTransform.localScale = escalaJugad;
		jugadores.enabled = true;
		jugadBool = true;
	}
	void aniArcade()
	{
        arcadeImg.rectTransform.localScale = escalaArcade;
        arcadeImg.enabled = true;
		arcade.rectTransform.localScale = escalaArcade;
		arcade.enabled = true;
		arcadeBool = true;
	}
	void aniBoxeadores()
	{
        boxeadoresImg.rectTransform.localScale = escalaBox;
        boxeadoresImg.enabled = true;
		boxeadores.rectTransform.localScale = escalaBox;
		boxeadores.enabled = true;
		boxBool = true;
	}
	void aniEstad()
	{
        estadisticasImg.rectTransform.localScale = escalaEstad;
        estadisticasImg.enabled = true;
		estadisticas.rectTransform.localScale = escalaEstad;
		estadisticas.enabled = true;
		estadBool = true;
	}
    /// <summary>
    /// The sound, music, ranking, achievements and play buttons are image-only, so their methods
    /// show and grow just the image.
    /// </summary>
    void aniSonido()
    {
        sonidoImg.rectTransform.localScale = escalaSonido;
        sonidoImg.enabled = true;
        sonidoBool = true;
    }
    void aniMusica()
    {
        musicaImg.rectTransform.localScale = escalaMusic;
        musicaImg.enabled = true;
        musicBool = true;
    }
    void aniRanking()
    {
        rankingImg.rectTransform.localScale = escalaRanking;
        rankingImg.enabled = true;
        rankingBool = true;
    }
    void aniLogros()
    {
        logrosImg.rectTransform.localScale = escalaLogros;
        logrosImg.enabled = true;
        logrosBool = true;
    }
    void aniPlay()
    {
        playImg.rectTransform.localScale = escalaPlay;
        playImg.enabled = true;
        playBool = true;
    }
    void aniRetro()
    {
        retroImg.rectTransform.localScale = escalaRetro;
        retroImg.enabled = true;
        retro.rectTransform.localScale = escalaRetro;
        retro.enabled = true;
        retroBool = true;
    }
    /// <summary>
    /// Flips the panel Animator's Oculto bool, so successive calls alternate between its two
    /// states; the Animator is enabled first so that it is running when the bool changes.
    /// </summary>
    public void animaPanel()
    {
        animPanel.enabled = true;
        bool oculto = animPanel.GetBool("Oculto");
        animPanel.SetBool("Oculto", !oculto);
    }
	/// <summary>
	/// These methods only switch an Animator on; Start schedules each of them, and what the
	/// Animator then plays depends on its controller.
	/// </summary>
	void animaMulti()
	{
		animMulti.enabled = true;
	}
	void animaBox()
	{
		animBox.enabled = true;
	}
	void anima2Player()
	{
		anim2Player.enabled = true;
	}
	void animaArcade()
	{
		animArcade.enabled = true;
	}
	// Update is called once per frame
	void Update () {		

        // The Android back button reports as Escape in Unity, so it quits the app from the menu.
        if((Input.GetKeyDown(KeyCode.Escape))){
            Application.Quit();
        }

        //opacidad
        if(escalaMulti.x >= 0.9f)
        {
            // The stop checks run before the growth below, so an element that reaches its
            // threshold this frame is cleared only on the next frame. Starting from 0.5 in steps
            // of 0.1, the first four elements stop near 0.9 after four steps and the rest near 1.0
            // after five; float rounding can add one more step. Growth is per frame, so its speed
            // depends on the frame rate.
            multiplayer.enabled = true;
            multiBool = false;            
        }
        if (escalaJugad.x >= 0.9f)
        {
           
            jugadBool = false;
        }
        if (escalaArcade.x >= 0.9f)
        {
            arcadeBool = false;
        }
        if (escalaBox.x >= 0.9f)
        {
            boxBool = false;
        }
        if (escalaEstad.x >=1)
        {
            estadBool = false;
        }
        if (escalaSonido.x >= 1)
        {
            sonidoBool = false;
        }
        if (escalaMusic.x >= 1)
        {
            musicBool = false;
        }
        if (escalaRanking.x >= 1)
        {
            rankingBool = false;
        }
        if (escalaLogros.x >= 1)
        {
            logrosBool = false;
        }
        if (escalaPlay.x >= 1)
        {
            playBool = false;
        }
        if (escalaRetro.x >= 1)
        {
            retroBool = false;
        }
        //escala

        if (multiBool)
        {
                // Each flagged element gains 0.1 on x and y. Vector3 is a struct, so the new
                // vector must be assigned back to localScale for the change to show.
                escalaMulti.x = escalaMulti.x + 0.1f;
                escalaMulti.y = escalaMulti.y + 0.1f;
                multiplayerImg.rectTransform.localScale = escalaMulti;
        }
        if(jugadBool)
		{
            escalaJugad.x = escalaJugad.x + 0.1f;
            escalaJugad.y = escalaJugad.y + 0.1f;
            jugadoresImg.rectTransform.localScale = escalaJugad;
			jugadores.rectTransform.localScale = escalaJugad;
		}
		if(arcadeBool)
		{
            escalaArcade.x = escalaArcade.x + 0.1f;
            escalaArcade.y = escalaArcade.y + 0.1f;
            arcadeImg.rectTransform.localScale = escalaArcade;
			arcade.rectTransform.localScale = escalaArcade;
		}
		if(boxBool)
		{
            escalaBox.x = escalaBox.x + 0.1f;
            escalaBox.y = escalaBox.y + 0.1f;
			boxeadoresImg.rectTransform.localScale = escalaBox;
			boxeadores.rectTransform.localScale = escalaBox;
		}
		if(estadBool)
		{
            escalaEstad.x = escalaEstad.x + 0.1f;
            escalaEstad.y = escalaEstad.y + 0.1f;
            estadisticasImg.rectTransform.localScale = escalaEstad;
			estadisticas.rectTransform.localScale = escalaEstad;
		}
        if (sonidoBool)
        {
            escalaSonido.x = escalaSonido.x + 0.1f;
            escalaSonido.y = escalaSonido.y + 0.1f;
            sonidoImg.rectTransform.localScale = escalaSonido;
        }
        if (musicBool)
        {
            escalaMusic.x = escalaMusic.x + 0.1f;
            escalaMusic.y = escalaMusic.y + 0.1f;
            musicaImg.rectTransform.localScale = escalaMusic;
        }
        if (rankingBool)
        {
            escalaRanking.x = escalaRanking.x + 0.1f;
            escalaRanking.y = escalaRanking.y + 0.1f;
            rankingImg.rectTransform.localScale = escalaRanking;
        }
        if (logrosBool)
        {
            escalaLogros.x = escalaLogros.x + 0.1f;
            escalaLogros.y = escalaLogros.y + 0.1f;
            logrosImg.rectTransform.localScale = escalaLogros;
        }
        if (playBool)
        {
            escalaPlay.x = escalaPlay.x + 0.1f;
            escalaPlay.y = escalaPlay.y + 0.1f;
            playImg.rectTransform.localScale = escalaPlay;
        }
        if (retroBool)
        {
            escalaRetro.x = escalaRetro.x + 0.1f;
            escalaRetro.y = escalaRetro.y + 0.1f;
            retroImg.rectTransform.localScale = escalaRetro;
            retro.rectTransform.localScale = escalaRetro;
        }
    }
    void compruebaVersion()
    {
        // The stored version is cached in the field because guardar3 reads it to decide which
        // entries to add.
        version = PlayerPrefs.GetInt("version");

        // Older saves are loaded first and then upgraded, so guardar3 works on the player's real
        // lists. The stored "version" is then raised to 3, so the upgrade and its notice run once.
        if (PlayerPrefs.GetInt("version") < 3)
        {
            cargar();
            guardar3();
            PlayerPrefs.SetInt("version", 3);
            PlayerPrefs.Save();
            // Shows the update notice; okActualizacion hides it.
            panelActualizacion.SetActive(true);
        }
        else
        {
            // The save format is current, so it is only loaded.
            cargar();
        }

        // The rating prompt is offered only on this path, after loading, when it has never been
        // answered and total points exceed 2000. For example, 2001 points shows it and exactly
        // 2000 does not.
        if (PlayerPrefs.GetInt("rateus") == 0 && puntosTotales > 2000)
        {
            panelRate.SetActive(true);
        }
       
    }
    /// <summary>
    /// Opens the game's store page, then closes the panel and sets rateus to 1, so compruebaVersion
    /// never shows it again.
    /// </summary>
    public void botonRateOk()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.boxinggame");

        panelRate.SetActive(false);

        PlayerPrefs.SetInt("rateus", 1);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Declining has the same lasting effect as accepting: rateus becomes 1.
    /// </summary>
    public void botonRateNo()
    {
       panelRate.SetActive(false);

       PlayerPrefs.SetInt("rateus", 1);
       PlayerPrefs.Save();
    }
    public void okActualizacion()
    {
        panelActualizacion.SetActive(false);
        
    }
    /// <summary>
    /// Toggles the retro filter, updating the button sprite, the flag, the camera's RetroPixel
    /// component and the retroboxing preference together, with the same 0/1 mapping that Start
    /// reads.
    /// </summary>
    public void activaRetro()
    {
        if (retroActivo)
        {
            retroImg.sprite = retroOn;
            retroActivo = false;
            camara.GetComponent<RetroPixel>().enabled = false;

            PlayerPrefs.SetInt("retroboxing", 0);
            PlayerPrefs.Save();
        }
        else
        {
            retroImg.sprite = retroOff;
            retroActivo = true;
            camara.GetComponent<RetroPixel>().enabled = true;

            PlayerPrefs.SetInt("retroboxing", 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Writes a new data.dv with the current stats and the default fighter and ring catalogs;
    /// File.Create replaces any existing file. The in-memory lists are pointed at these same new
    /// lists, so their earlier contents are dropped. cargar calls this when data.dv is missing.
    /// </summary>
    public void guardar()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(rutaArchivo);
        DatosAGuardar data = new DatosAGuardar();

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

        data.boxeadores = new List<DatosBoxeadores>();

        // 22 fighters at indices 0 to 21. The first four get true and zero values; the rest get
        // false and a nonzero fifth argument. guardar3 relies on this order, since GREEN, SPARKS,
        // HONAW and TROGGY are the last four.
        data.boxeadores.Add(new DatosBoxeadores("HUGO", true, 0, 0, 0, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("ANDROS", true, 0, 0, 0, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("VICKY", true, 0, 0, 0, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("SATORU", true, 0, 0, 0, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("EL MACHO", false, 0, 0, 99, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("FRANKIE", false, 0, 0, 299, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("SANTA", false, 0, 0, 99, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("TAKESHI", false, 0, 0, 199, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("ZEROZ", false, 0, 0, 649, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("BILLY", false, 0, 0, 199, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("DUMMY", false, 0, 0, 199, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("KAT", false, 0, 0, 379, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("MARCUS", false, 0, 0, 199, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("ROCKSER", false, 0, 0, 399, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("DRAC", false, 0, 0, 659, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("HIERO", false, 0, 0, 379, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("ALASTOR", false, 0, 0, 659, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("SASHA", false, 0, 0, 679, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("GREEN", false, 0, 0, 99, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("SPARKS", false, 0, 0, 399, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("HONAW", false, 0, 0, 247, 0, 0, 0));
        data.boxeadores.Add(new DatosBoxeadores("TROGGY", false, 0, 0, 569, 0, 0, 0));

        listaBoxeadores = data.boxeadores;

        
        data.rings = new List<DatosRings>();

        // 32 rings: 01 to 06 get true and 0, and the others get false and a number.
        data.rings.Add(new DatosRings("01", true, 0));
        data.rings.Add(new DatosRings("02", true, 0));
        data.rings.Add(new DatosRings("03", true, 0));
        data.rings.Add(new DatosRings("04", true, 0));
        data.rings.Add(new DatosRings("05", true, 0));
        data.rings.Add(new DatosRings("06", true, 0));
        data.rings.Add(new DatosRings("07", false, 97));
        data.rings.Add(new DatosRings("08", false, 97));
        data.rings.Add(new DatosRings("09", false, 97));
        data.rings.Add(new DatosRings("10", false, 97));
        data.rings.Add(new DatosRings("11", false, 87));
        data.rings.Add(new DatosRings("12", false, 97));
        data.rings.Add(new DatosRings("13", false, 149));
        data.rings.Add(new DatosRings("14", false, 49));
        data.rings.Add(new DatosRings("15", false, 97));
        data.rings.Add(new DatosRings("16", false, 219));
        data.rings.Add(new DatosRings("17", false, 97));
        data.rings.Add(new DatosRings("18", false, 67));
        data.rings.Add(new DatosRings("19", false, 327));
        data.rings.Add(new DatosRings("20", false, 99));
        data.rings.Add(new DatosRings("21", false, 67));
        data.rings.Add(new DatosRings("22", false, 99));
        data.rings.Add(new DatosRings("23", false, 115));
        data.rings.Add(new DatosRings("24", false, 179));
        data.rings.Add(new DatosRings("25", false, 129));
        data.rings.Add(new DatosRings("26", false, 67));
        data.rings.Add(new DatosRings("27", false, 85));
        data.rings.Add(new DatosRings("28", false, 67));
        data.rings.Add(new DatosRings("29", false, 67));
        data.rings.Add(new DatosRings("30", false, 199));
        data.rings.Add(new DatosRings("31", false, 159));
        data.rings.Add(new DatosRings("32", false, 159));      
    

        listaRings = data.rings;

        // BinaryFormatter writes the whole DatosAGuardar object graph, both lists included, in one
        // call.
        bf.Serialize(file, data);
        file.Close();        
    }
    /// <summary>
    /// Creates data2.dv for a profile that has none, with the current star counts, empty player and
    /// enemy strings, and fixed values for the variable fields. cargar calls it only when data2.dv
    /// is missing.
    /// </summary>
    public void guardarNuevo()
    {
        BinaryFormatter bf2 = new BinaryFormatter();
        FileStream file2 = File.Create(rutaArchivo2);
        DatosAGuardar2 data2 = new DatosAGuardar2();

        data2.estrellasActuales = estrellasActuales;
        data2.estrellasTotales = estrellasTotales;

        data2.jugadorString = "";
        data2.enemigoString = "";

        data2.variableBool1 = true;
        data2.variableBool2 = true;
        data2.variableBool3 = true;
        data2.variableBool4 = true;
        data2.variableBool5 = true;

        data2.variableInt1 = 0;
        data2.variableInt2 = 0;
        data2.variableInt3 = 0;
        data2.variableInt4 = 0;
        data2.variableInt5 = 0;

        data2.variableString1 = "";
        data2.variableString2 = "";
        data2.variableString3 = "";
        data2.variableString4 = "";
        data2.variableString5 = "";

        bf2.Serialize(file2, data2);
        file2.Close();
    }
    /// <summary>
    /// Rewrites data.dv from the current fields and lists without adding any defaults and without
    /// touching data2.dv.
    /// </summary>
    public void guardar2()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(rutaArchivo);
        DatosAGuardar data = new DatosAGuardar();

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

        data.boxeadores = new List<DatosBoxeadores>();

        // The list objects themselves are stored, so the file gets whatever state they hold at
        // this moment.
        data.boxeadores = listaBoxeadores;

        data.rings = new List<DatosRings>();

        data.rings = listaRings;


        bf.Serialize(file, data);
        file.Close();  
    }
    /// <summary>
    /// Upgrade save: writes data.dv from the loaded state after appending the entries an older save
    /// lacks, then rewrites data2.dv. It expects cargar to have filled the lists and the version
    /// field to hold the old stored value, as compruebaVersion arranges.
    /// </summary>
    public void guardar3()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(rutaArchivo);
        DatosAGuardar data = new DatosAGuardar();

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

        data.boxeadores = new List<DatosBoxeadores>();

        // data.boxeadores and data.rings are the same objects as listaBoxeadores and listaRings,
        // so the Add and RemoveAt calls below also change the menu's in-memory lists.
        data.boxeadores = listaBoxeadores;

        

        data.rings = new List<DatosRings>();

        data.rings = listaRings;

        // Version 0 appends the four fighters and two rings that end guardar's defaults. Any
        // stored version other than 0 or 1 writes the lists unchanged.
        if (version == 0)
        {
            data.boxeadores.Add(new DatosBoxeadores("GREEN", false, 0, 0, 99, 0, 0, 0));
            data.boxeadores.Add(new DatosBoxeadores("SPARKS", false, 0, 0, 399, 0, 0, 0));
            data.boxeadores.Add(new DatosBoxeadores("HONAW", false, 0, 0, 247, 0, 0, 0));
            data.boxeadores.Add(new DatosBoxeadores("TROGGY", false, 0, 0, 569, 0, 0, 0));

            data.rings.Add(new DatosRings("31", false, 159));
            data.rings.Add(new DatosRings("32", false, 159));
        }
        if (version == 1)
        {
            // Index 21 is removed before 20 so the first removal does not shift the second. The
            // list needs at least 22 entries, or RemoveAt throws ArgumentOutOfRangeException.
            // HONAW and TROGGY are then appended, taking indices 20 and 21.
            data.boxeadores.RemoveAt(21);
            data.boxeadores.RemoveAt(20);
            
            data.boxeadores.Add(new DatosBoxeadores("HONAW", false, 0, 0, 247, 0, 0, 0));
            data.boxeadores.Add(new DatosBoxeadores("TROGGY", false, 0, 0, 569, 0, 0, 0));
           
            data.rings.Add(new DatosRings("31", false, 159));
            data.rings.Add(new DatosRings("32", false, 159));
        }
        

        bf.Serialize(file, data);
        file.Close();

        // data2.dv is rewritten too, keeping the star counts and the loaded jugadorString and
        // enemigoString instead of the empty strings guardarNuevo writes.
        BinaryFormatter bf2 = new BinaryFormatter();
        FileStream file2 = File.Create(rutaArchivo2);
        DatosAGuardar2 data2 = new DatosAGuardar2();

        data2.estrellasActuales = estrellasActuales;
        data2.estrellasTotales = estrellasTotales;

        data2.jugadorString = jugadorString;
        data2.enemigoString = enemigoString;

        data2.variableBool1 = true;
        data2.variableBool2 = true;
        data2.variableBool3 = true;
        data2.variableBool4 = true;
        data2.variableBool5 = true;

        data2.variableInt1 = 0;
        data2.variableInt2 = 0;
        data2.variableInt3 = 0;
        data2.variableInt4 = 0;
        data2.variableInt5 = 0;

        data2.variableString1 = "";
        data2.variableString2 = "";
        data2.variableString3 = "";
        data2.variableString4 = "";
        data2.variableString5 = "";

        bf2.Serialize(file2, data2);
        file2.Close();
    }
    /// <summary>
    /// Loads both save files into the fields and the stats labels. For each file that does not
    /// exist it sets starting values and writes that file, so after one call both files exist.
    /// </summary>
    public void cargar()
    {
       
        if (File.Exists (rutaArchivo))
        {
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Open(rutaArchivo, FileMode.Open);
            // The cast fails if data.dv holds some other type; the stream is closed either way.
            DatosAGuardar data = (DatosAGuardar)bf.Deserialize(file);

            // The fields, lists included, are taken as deserialized, replacing the empty lists
            // Start created.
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
            listaBoxeadores = data.boxeadores;
            listaRings = data.rings;

            // Only the point and fight labels are refreshed here; the star labels are handled in
            // the second block.
            puntosActuales2Text.text = puntosActuales.ToString();
            puntosTotales2Text.text = puntosTotales.ToString();
            luchasTotales2Text.text = luchasTotales.ToString();
            luchasGanadas2Text.text = luchasGanadas.ToString();
            luchasPerdidas2Text.text = luchasPerdidas.ToString();

            file.Close();
        }
        else
        {
            // New profile: music and sound on, 100 points both current and total, no fights and
            // empty image names. guardar then writes these with the default catalogs and sets the
            // lists.
            musica = true;
            sonido = true;
            luchasTotales = 0;
            luchasGanadas = 0;
            luchasPerdidas = 0;
            puntosTotales = 100;
            puntosActuales = 100;
            imagenPlayer1 = "";
            imagenPlayer2 = "";
            imagenRing = "";

            puntosActuales2Text.text = puntosActuales.ToString();
            puntosTotales2Text.text = puntosTotales.ToString();
            luchasTotales2Text.text = luchasTotales.ToString();
            luchasGanadas2Text.text = luchasGanadas.ToString();
            luchasPerdidas2Text.text = luchasPerdidas.ToString();

            guardar();
        }
        // data2.dv is checked on its own, so a profile that has data.dv but no data2.dv still gets
        // one created.
        if (File.Exists(rutaArchivo2))
        {
            BinaryFormatter bf2 = new BinaryFormatter();
            using FileStream file2 = File.Open(rutaArchivo2, FileMode.Open);
            DatosAGuardar2 data2 = (DatosAGuardar2)bf2.Deserialize(file2);

            estrellasTotales = data2.estrellasTotales;
            estrellasActuales = data2.estrellasActuales;
            jugadorString = data2.jugadorString;
            enemigoString = data2.enemigoString;

            estrellasActuales2Text.text = estrellasActuales.ToString();
            estrellasTotales2Text.text = estrellasTotales.ToString();
            

            file2.Close();
        }
        else
        {           
            // Without a stars file, the profile gets zero stars and empty strings, and
            // guardarNuevo writes data2.dv.
            estrellasTotales = 0;
            estrellasActuales = 0;

            jugadorString = "";
            enemigoString = "";

            guardarNuevo();
        }
    }
}
