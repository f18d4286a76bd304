/*
 * Runs a one-player boxing match scene. Start loads saved data, builds both fighters from prefabs,
 * sets the enemy's stats from its name and localizes the texts. Update then plays a 3-2-1
 * countdown, tracks points and a star pickup, and drives the end-of-fight star animation once
 * `final` is set. quitaVida1 and quitaVida2 lower health and, on a knockout, record the winner and
 * fill the end texts. A rewarded-video callback can add stars and points, and guardar writes the
 * match results into two binary save files.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SmartLocalization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.Cloud.Analytics;

public class Player1Manager : MonoBehaviour {

    /// <summary>
    /// Shared instance set in Awake. The first instance to wake keeps it, and later instances never
    /// replace it.
    /// </summary>
    public static Player1Manager player1Manager;


    public GoogleAnalyticsV4 googleAnalytics;
    public Text pausa;
    public Text pausaTitulo;
    public Text pdisp1;
    public Text pdisp2;
    //***TEXTOS MARCADOR***
    public Text puntosP1Text;
    public Text puntosP2Text;
    public Text continuar;
    public Text menu;

    //***TEXTOS FINAL***
    public Text haGanado;
    public Text puntosFinal;
    public Text ptsFinal;
    public Text consigueEstrellas;
    public Text menuFin;
    public Text luchaFin;
    public Text tvideo;
    public Text nombreEnemigo;

    //***Variables***
    public int puntosP1;
    public int puntosP2;
    public int estrellasP1;
    /// <summary>
    /// Random ring number from 1 to 6. It picks the ring sprite in Start.
    /// </summary>
    int ringAleatorio;
    public int fuerzaJugador;
    public int velocidadJugador;
    public int fuerzaEnemigo;
    public float velocidadEnemigo;
    public int nivelEnemigo;
    public int nivelPlayer1;
    /// <summary>
    /// Health of each fighter, starting at 100. The health bars show it as a 0 to 1 fraction, and a
    /// fighter is knocked out at 1 or less.
    /// </summary>
    float salud1 = 100;
    float salud2 = 100;
    /// <summary>
    /// Public flags read by Update. While one is true, the star for its points band (8-12, 16-20 or
    /// 24-28) stays hidden. This class only resets them, in Start.
    /// </summary>
    public bool trigger1;
    public bool trigger2;
    public bool trigger3;
    /// <summary>
    /// Starts true in Start and stays true until the countdown's last number finishes. pausarJuego
    /// also toggles it.
    /// </summary>
    public bool pausar;
    public Scrollbar health1;
    public Scrollbar health2;
    public Button video;
    //***Paneles***
    public GameObject panelStart;
    public GameObject panelPausa;
    public GameObject panelVideo;
    public GameObject el3;
    public GameObject el2;
    public GameObject el1;
    public GameObject camara;
    public Animator panelFin;
    public Animator aniEstrella1;
    public Image botonPausa1;
    public Image estrella1ui;
    public Image estrella2ui;
    public Image estrella3ui;
    public Image estrella1uiok;
    public Image estrella2uiok;
    public Image estrella3uiok;
    public Vector2 posicionP1;
    public Vector2 posicionP2;
    public GameObject ringSprite;

    GameObject player1;
    GameObject player2;
    GameObject p1Cabeza;
    GameObject p2Cabeza;
    public GameObject estrella1;
    public GameObject estrellaFin1;
    public GameObject estrellaFin2;
    public GameObject estrellaFin3;
    public AudioClip sonidoEstrellas;
    public AudioClip pitido;
    public AudioClip campana;
    public AudioClip movimientoAudio;
    /// <summary>
    /// When another component sets this, Update plays the star sound once and clears it.
    /// </summary>
    public bool suenaLaEstrella1;
    public bool final;
    /// <summary>
    /// One-shot guards so each of the three star spawns is placed only once, even though Update
    /// calls the positioning method every frame the score sits on 8, 16 or 24.
    /// </summary>
    bool nuevaEstrella1;
    bool nuevaEstrella2;
    bool nuevaEstrella3;
    /// <summary>
    /// Countdown stages. Only one is true at a time; Update moves 3 to 2 to 1 to fight.
    /// </summary>
    bool cuentaAtras1;
    bool cuentaAtras2;
    bool cuentaAtras3;
    /// <summary>
    /// One-shot guards so each countdown beep plays once, although its condition holds for many
    /// frames.
    /// </summary>
    bool suenaPitido1;
    bool suenaPitido2;
    bool suenaPitido3;
    public bool musica;
    public bool sonido;
    /// <summary>
    /// True until the end panel has been toggled once, so the end sequence starts only on the first
    /// frame `final` is seen.
    /// </summary>
    bool panelFinCargado;

    //***Para guardar el juego***
    public int luchasTotales;
    public int luchasGanadas;
    public int luchasPerdidas;
    public int puntosTotales;
    public int puntosActuales;
    public int estrellasTotales;
    public int estrellasActuales;
    public string imagenPlayer1;
    public string imagenPlayer2;
    public string imagenRing;
    public List<DatosBoxeadores> boxeadores;
    public List<DatosRings> rings;
    private LanguageManager language;
    private string idiomaSistema;
    /// <summary>
    /// Steps of the end-screen star chain. Each one shows its star and, when that animation
    /// completes, starts the next if enough stars were earned.
    /// </summary>
    bool ponEstrella1;
    bool ponEstrella2;
    bool ponEstrella3;
    bool ganadorP1;
    bool terminaPanel;
    bool suenaEstrella1;
    bool suenaEstrella2;
    bool suenaEstrella3;
    /// <summary>
    /// Save file paths built in Awake. The first file holds settings, fight totals and the fighter
    /// and ring lists; the second holds stars, the chosen fighters and the player level.
    /// </summary>
    string rutaArchivo;
    string rutaArchivo2;

    void Awake()
    {
        if (player1Manager == null)
        {
            player1Manager = this;
        }

        // Set in Awake so the paths exist before Start calls cargar.
        rutaArchivo = Application.persistentDataPath + "/data.dv";
        rutaArchivo2 = Application.persistentDataPath + "/data2.dv";
    }


	void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Empty lists first, so the stats lookup in cargar and the updates in guardar still work
        // when the first save file is missing.
        boxeadores = new List<DatosBoxeadores>();
        rings = new List<DatosRings>();

        // The reward handler is registered before the video service is configured, so any result
        // reaches OnV4VCResult.
        AdColony.OnV4VCResult = OnV4VCResult;

        AdColony.Configure(
           "version:1.0.4,store:google",
           "ADCOLONY_APP_ID",
           new string[] { "ADCOLONY_ZONE_ID" }
       );  

        PlayServicesController.Instance.RequestInterstitial();  



        if (MenuManager.menuManager.retroActivo)
        {
            camara.GetComponent<AlpacaSound.RetroPixel>().enabled = true;
        }
        else
        {
            camara.GetComponent<AlpacaSound.RetroPixel>().enabled = false;
        }

        // Must run before the fighters are built, because imagenPlayer1 and imagenPlayer2 come
        // from the second save file and name the prefabs to load.
        cargar();

        // Integer Random.Range excludes the upper bound, so this gives 1 to 6. A roll of 3 loads
        // "Rings/ring2Player03".
        ringAleatorio = Random.Range(1, 7);

        ringSprite.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Rings/ring2Player0" + ringAleatorio.ToString());
        
        // Each fighter prefab is loaded from Resources by the saved fighter name, then scaled to
        // 0.7 and placed at its inspector-set position.
        player1 = Instantiate(Resources.Load<GameObject>("Prefabs/" + imagenPlayer1))as GameObject;
        player2 = Instantiate(Resources.Load<GameObject>("Prefabs/" + imagenPlayer2))as GameObject;
        player1.name = "PLAYER1";
        player2.name = "PLAYER2";
        player1.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        player2.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        player1.transform.position = posicionP1;
        player2.transform.position = posicionP2;

        GetComponent<Player1Manager>().player1 = player1;
        GetComponent<Player1Manager>().player2 = player2;
        //***Player1***
        player1.AddComponent<Player11P>();
        player1.GetComponent<Player11P>().punio1 = player1.transform.Find("Punio1").gameObject;
        player1.GetComponent<Player11P>().punio2 = player1.transform.Find("Punio2").gameObject;
        p1Cabeza = player1.transform.Find("Cabeza").gameObject;
        player1.GetComponent<Player11P>().cabeza = p1Cabeza;
        player1.GetComponent<Player11P>().sudor1 = player1.transform.Find("Sudor1").gameObject;
        p1Cabeza.AddComponent<CabezaP11P>();

        //***Player2***
        player2.AddComponent<Player21P>();
        player2.GetComponent<Player21P>().punio1 = player2.transform.Find("Punio1").gameObject;
        player2.GetComponent<Player21P>().punio2 = player2.transform.Find("Punio2").gameObject;
        p2Cabeza = player2.transform.Find("Cabeza").gameObject;
        player2.GetComponent<Player21P>().cabeza = p2Cabeza;
        player2.GetComponent<Player21P>().sudor2 = player2.transform.Find("Sudor1").gameObject;
        p2Cabeza.AddComponent<CabezaP21P>();

        // The first three children of each fighter get player-specific names. This gives the two
        // fighters' parts distinct names even though both prefabs use the same child names.
        player1.transform.GetChild(0).name = "p1Punio1";
        player1.transform.GetChild(1).name = "p1Punio2";
        player1.transform.GetChild(2).name = "p1Cabeza";
        player2.transform.GetChild(0).name = "p2Punio1";
        player2.transform.GetChild(1).name = "p2Punio2";
        player2.transform.GetChild(2).name = "p2Cabeza";

        // Turning 180 degrees about X flips player 1, so the two fighters face opposite ways.
        player1.transform.Rotate(180, 0, 0);

        //SET NIVEL ENEMIGO
        if (player1Manager.imagenPlayer2 == "HUGO")
        {
            nivelEnemigo = 0;
            fuerzaEnemigo = 4;
            velocidadEnemigo = 2;
        }
        if (player1Manager.imagenPlayer2 == "SATORU")
        {
            nivelEnemigo = 1;
            fuerzaEnemigo = 6;
            velocidadEnemigo = 2.1f;
        }
        if (player1Manager.imagenPlayer2 == "VICKY")
        {
            nivelEnemigo = 1;
            fuerzaEnemigo = 10;
            velocidadEnemigo = 2.1f;
        }
        if (player1Manager.imagenPlayer2 == "ANDROS")
        {
            nivelEnemigo = 1;
            fuerzaEnemigo = 16;
            velocidadEnemigo = 2.3f;
        }
        if (player1Manager.imagenPlayer2 == "GREEN")
        {
            nivelEnemigo = 1;
            fuerzaEnemigo = 20;
            velocidadEnemigo = 2.5f;
        }
        if (player1Manager.imagenPlayer2 == "EL MACHO")
        {
            nivelEnemigo = 2;
            fuerzaEnemigo = 25;
            velocidadEnemigo = 2.6f;
        }
        if (player1Manager.imagenPlayer2 == "SANTA")
        {
            nivelEnemigo = 2;
            fuerzaEnemigo = 27;
            velocidadEnemigo = 2.6f;
        }
        if (player1Manager.imagenPlayer2 == "MARCUS")
        {
            nivelEnemigo = 2;
            fuerzaEnemigo = 32;
            velocidadEnemigo = 2.7f;
        }
        if (player1Manager.imagenPlayer2 == "DUMMY")
        {
            nivelEnemigo = 3;
            fuerzaEnemigo = 36;
            velocidadEnemigo = 2.85f;
        }
        if (player1Manager.imagenPlayer2 == "BILLY")
        {
            nivelEnemigo = 3;
            fuerzaEnemigo = 40;
            velocidadEnemigo = 2.9f;
        }
        if (player1Manager.imagenPlayer2 == "TAKESHI")
        {
            nivelEnemigo = 3;
            fuerzaEnemigo = 42;
            velocidadEnemigo = 3;
        }
        if (player1Manager.imagenPlayer2 == "FRANKIE")
        {
            nivelEnemigo = 4;
            fuerzaEnemigo = 48;
            velocidadEnemigo = 3.4f;
        }
        if (player1Manager.imagenPlayer2 == "HONAW")
        {
            nivelEnemigo = 4;
            fuerzaEnemigo = 53;
            velocidadEnemigo = 3.45f;
        }
        if (player1Manager.imagenPlayer2 == "KAT")
        {
            nivelEnemigo = 4;
            fuerzaEnemigo = 56;
            velocidadEnemigo = 3.5f;
        }
        if (player1Manager.imagenPlayer2 == "ROCKSER")
        {
            nivelEnemigo = 5;
            fuerzaEnemigo = 60;
            velocidadEnemigo = 3.6f;
        }
        if (player1Manager.imagenPlayer2 == "SPARKS")
        {
            nivelEnemigo = 5;
            fuerzaEnemigo = 65;
            velocidadEnemigo = 3.6f;
        }
        if (player1Manager.imagenPlayer2 == "DRAC")
        {
            nivelEnemigo = 5;
            fuerzaEnemigo = 70;
            velocidadEnemigo = 3.65f;
        }
        if (player1Manager.imagenPlayer2 == "SASHA")
        {
            nivelEnemigo = 6;
            fuerzaEnemigo = 75;
            velocidadEnemigo = 3.67f;
        }
        if (player1Manager.imagenPlayer2 == "TROGGY")
        {
            nivelEnemigo = 6;
            fuerzaEnemigo = 80;
            velocidadEnemigo = 3.8f;
        }
        if (player1Manager.imagenPlayer2 == "ZEROZ")
        {
            nivelEnemigo = 7;
            fuerzaEnemigo = 87;
            velocidadEnemigo = 4;
        }
        if (player1Manager.imagenPlayer2 == "HIERO")
        {
            nivelEnemigo = 7;
            fuerzaEnemigo = 94;
            velocidadEnemigo = 4.4f;
        }
        if (player1Manager.imagenPlayer2 == "ALASTOR")
        {
           nivelEnemigo = 8;
            fuerzaEnemigo = 100;
            velocidadEnemigo = 5;
        }


        // Zero scale keeps the end panel invisible while the fight is on.
        Vector3 scaleFin = new Vector3(0, 0, 0);
        panelFin.gameObject.transform.localScale = scaleFin;

        nombreEnemigo.text = imagenPlayer2;

        // Match state is reset here, and only the 3 stage of the countdown starts active.
        puntosP1 = 0;
        puntosP2 = 0;
        estrellasP1 = 0;
        nuevaEstrella1 = true;
        nuevaEstrella2 = true;
        nuevaEstrella3 = true;
        trigger1 = false;
        trigger2 = false;
        trigger3 = false;
        pausar = true;
        final = false;
        suenaLaEstrella1 = false;
        cuentaAtras1 = false;
        cuentaAtras2 = false;
        cuentaAtras3 = true;
        suenaPitido1 = true;
        suenaPitido2 = true;
        suenaPitido3 = true;
        panelFinCargado = true;
        ponEstrella1 = false;
        ponEstrella2 = false;
        ponEstrella3 = false;
        terminaPanel = false;
        suenaEstrella1 = true;
        suenaEstrella2 = true;
        suenaEstrella3 = true;


        // Uses the device language when the localization package supports it, and English
        // otherwise. The keys below then fill the pause and score labels.
        language = LanguageManager.Instance;
        idiomaSistema = language.GetSupportedSystemLanguageCode();
        if (language.IsLanguageSupported(idiomaSistema))
        {
            language.ChangeLanguage(idiomaSistema);
        }
        else
        {
            language.ChangeLanguage("en");
        }

        pausa.text = language.GetTextValue("pausa");
        pausaTitulo.text = language.GetTextValue("pausa");
        pdisp1.text = language.GetTextValue("pts");
        pdisp2.text = language.GetTextValue("pts");
        continuar.text = language.GetTextValue("continua");
        menu.text = language.GetTextValue("salir");
        tvideo.text = language.GetTextValue("gratis");

    }


	/// <summary>
	/// Runs, in order: the end sequence once `final` is set, the countdown, a pending star sound,
	/// the score labels, and the star pickup.
	/// </summary>
	void Update () {


        if (final)
        {
            // Called on every frame while `final` is true, not just once.
            PlayServicesController.Instance.muestraPubli();

            // Flips the panel animator's isHidden bool a single time, then decides whether the
            // free-video offer is shown from whether a rewarded video is ready right then.
            if (panelFinCargado)
            {
                panelFin.enabled = true;
                bool hidden = panelFin.GetBool("isHidden");
                panelFin.SetBool("isHidden", !hidden);

                if (AdColony.IsV4VCAvailable("ADCOLONY_ZONE_ID"))
                {
                    panelVideo.SetActive(true);
                }
                else
                {
                    panelVideo.SetActive(false);
                }

                terminaPanel = true;
                panelFinCargado = false;
            }

            if (terminaPanel)
            {
                // Stars begin once the panel animation is a quarter done. With no stars earned,
                // the chain never starts.
                if (panelFin.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.25f)
                {
                    if (estrellasP1 > 0)
                    {
                        ponEstrella1 = true;
                    }
                    terminaPanel = false;
                }
            }

            // Star chain. With estrellasP1 = 2, star 1 plays, its end starts star 2, and star 3 is
            // skipped because 2 is not greater than 2. Each star's sound plays at most once per
            // match because suenaEstrella is never set back to true.
            if(ponEstrella1)
            {
                estrellaFin1.SetActive(true);

                if (sonido && suenaEstrella1)
                {
                    AudioSource.PlayClipAtPoint(sonidoEstrellas, new Vector3(0, 0, 0));
                    suenaEstrella1 = false;
                }

                if (estrellaFin1.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >=1)
                {
                    if (estrellasP1 > 1)
                    {
                        ponEstrella2 = true;
                    }
                    ponEstrella1 = false;

                }

            }

            if (ponEstrella2)
            {
                estrellaFin2.SetActive(true);

                if (sonido && suenaEstrella2)
                {
                    AudioSource.PlayClipAtPoint(sonidoEstrellas, new Vector3(0, 0, 0));
                    suenaEstrella2 = false;
                }

                if (estrellaFin2.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                {
                    if (estrellasP1 > 2)
                    {
                        ponEstrella3 = true;
                    }
                    ponEstrella2 = false;
                }
            }
            if (ponEstrella3)
            {
                estrellaFin3.SetActive(true);

                if (sonido && suenaEstrella3)
                {
                    AudioSource.PlayClipAtPoint(sonidoEstrellas, new Vector3(0, 0, 0));
                    suenaEstrella3 = false;
                }

                if (estrellaFin3.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                {
                    ponEstrella3 = false;
                }
            }
        }

        //***CUENTA ATRAS***
        if (cuentaAtras3)
        {
            el3.SetActive(true);
            // The beep plays once, after 35% of the number's animation. When the animation reaches
            // 1, that number is hidden and the next stage turns on.
            if(el3.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.35f)
            {
                if (sonido && suenaPitido3)
                {
                    AudioSource.PlayClipAtPoint(pitido, new Vector3(0, 0, 0));
                    suenaPitido3 = false;
                }
            }

            if (el3.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                el3.SetActive(false);
                cuentaAtras3 = false;
                cuentaAtras2 = true;
            }
        }
        if (cuentaAtras2)
        {
            el2.SetActive(true);
            if (el2.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.35f)
            {
                if (sonido && suenaPitido2)
                {
                    AudioSource.PlayClipAtPoint(pitido, new Vector3(0, 0, 0));
                    suenaPitido2 = false;
                }
            }
            if (el2.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                el2.SetActive(false);
                cuentaAtras2 = false;
                cuentaAtras1 = true;
            }
        }

        if (cuentaAtras1)
        {
            el1.SetActive(true);
            if (el1.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.35f)
            {
                if (sonido && suenaPitido1)
                {
                    AudioSource.PlayClipAtPoint(pitido, new Vector3(0, 0, 0));
                    suenaPitido1 = false;
                }
            }
            if (el1.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                el1.SetActive(false);
                cuentaAtras1 = false;

                if(sonido)
                {
                    AudioSource.PlayClipAtPoint(campana, new Vector3(0, 0, 0));
                }

                panelStart.SetActive(false);
                pausar = false;
            }
        }

     



        if (sonido && suenaLaEstrella1)
        {
            AudioSource.PlayClipAtPoint(sonidoEstrellas, new Vector3(0, 0, 0));
            suenaLaEstrella1 = false;
        }


        // Score labels are rewritten every frame from the point fields.
        puntosP1Text.text = "" + puntosP1;
        puntosP2Text.text = "" + puntosP2;

       

        // When the score is exactly 8, 16 or 24, the single star object is moved to a random spot.
        // The guards inside make this happen once per threshold.
        if (puntosP1 == 8)
        {
            posEstrella1();
        }

        if (puntosP1 == 16)
        {
            posEstrella2();
        }

        if (puntosP1 == 24)
        {
            posEstrella3();
        }


        // The star shows while the score is within five points above a threshold, unless that
        // band's trigger is set. For example, a score of 10 with trigger1 false shows it, and a
        // score of 14 hides it.
        if (puntosP1 > 7 && puntosP1 < 13)
        {
            if (!trigger1)
            {
                estrella1.SetActive(true);
            }
        }
        else if (puntosP1 > 15 && puntosP1 < 21)
        {

            if (!trigger2)
            {

                estrella1.SetActive(true);
            }
        }
        else if (puntosP1 > 23 && puntosP1 < 29)
        {

            if (!trigger3)
            {

                estrella1.SetActive(true);
            }

        }
        else
        {

            estrella1.SetActive(false);

        }



        }
















    /// <summary>
    /// Rewarded-video result. It tops the player up to three stars and adds points by how many
    /// stars they already had: 0 gives +6, 1 gives +4, 2 gives +2, and 3 gives +10 with no new
    /// star. It logs which case happened as an analytics event. It does nothing on failure.
    /// </summary>
    void OnV4VCResult(bool success, string name, int amount)
    {
        if (success)
        {
            string escena = string.Empty;
            

            // estrellasP1 is not changed until after these checks, so only one branch runs.
            if (estrellasP1 == 0)
            {
                // Setting estrellasP1 to 3 below makes Update's chain continue through every
                // remaining star. From 0 stars, stars 1, 2 and 3 all animate.
                ponEstrella1 = true;
                puntosP1 = puntosP1 + 6;
                consigueEstrellas.text = "+ 6 " + language.GetTextValue("pts");
                escena = "1PlayerEstrellas";
            }

            if (estrellasP1 == 1)
            {
                ponEstrella2 = true;
                puntosP1 = puntosP1 + 4;
                consigueEstrellas.text = "+ 4 " + language.GetTextValue("pts");
                escena = "1PlayerEstrellas";
            }

            if (estrellasP1 == 2)
            {
                ponEstrella3 = true;
                puntosP1 = puntosP1 + 2;
                consigueEstrellas.text = "+ 2 " + language.GetTextValue("pts");
                escena = "1PlayerEstrellas";
            }

            if (estrellasP1 == 3)
            {
                puntosP1 = puntosP1 + 10;
                consigueEstrellas.text = "+ 10 " + language.GetTextValue("pts");
                escena = "1PlayerPuntos";
            }

            estrellasP1 = 3;

            puntosFinal.text = "" + puntosP1;
            // Hides the video button so the reward can be claimed only once per match.
            video.gameObject.SetActive(false);


            UnityAnalytics.CustomEvent("Video", new Dictionary<string, object>
      {
           { "Escena", escena }
      });


        }
    }

    //***ESTRELLAS***
    void posEstrella1()
    {
        if (nuevaEstrella1)
        {
            estrella1.transform.position = new Vector2(Random.Range(-1.8f, 1.8f), Random.Range(-2.2f, 0.0f));
            nuevaEstrella1 = false;
        }
    }

    void posEstrella2()
    {
        if (nuevaEstrella2)
        {
            estrella1.transform.position = new Vector2(Random.Range(-1.8f, 1.8f), Random.Range(-2.2f, 0.0f));
            nuevaEstrella2 = false;
        }
    }

    void posEstrella3()
    {
        if (nuevaEstrella3)
        {
            estrella1.transform.position = new Vector2(Random.Range(-1.8f, 1.8f), Random.Range(-2.2f, 0.0f));
            nuevaEstrella3 = false;
        }
    }


    /// <summary>
    /// Reads the two save files if they exist, then copies the chosen fighter's strength and
    /// agility from the fighter list.
    /// </summary>
    public void cargar()
    {
        if (File.Exists(rutaArchivo))
        {
          
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Open(rutaArchivo, FileMode.Open);
            // Both files are read with BinaryFormatter, so the saved classes must still match the
            // stored layout.
            DatosAGuardar datos = (DatosAGuardar)bf.Deserialize(file);
            musica = datos.musica;
            sonido = datos.sonido;
            luchasTotales = datos.luchasTotales;
            luchasGanadas = datos.luchasGanadas;
            luchasPerdidas = datos.luchasPerdidas;
            puntosTotales = datos.puntosTotales;
            puntosActuales = datos.puntosActuales;
            imagenRing = datos.imagenRing;
            boxeadores = datos.boxeadores;
            rings = datos.rings;
            file.Close();
        }

        // Must run after the first file is read, because the stats lookup below searches
        // boxeadores, which that file supplies.
        if (File.Exists(rutaArchivo2))
        {
            BinaryFormatter bf2 = new BinaryFormatter();
            using FileStream file2 = File.Open(rutaArchivo2, FileMode.Open);
            DatosAGuardar2 datos2 = (DatosAGuardar2)bf2.Deserialize(file2);
            estrellasTotales = datos2.estrellasTotales;
            estrellasActuales = datos2.estrellasActuales;
            imagenPlayer1 = datos2.jugadorString;
            imagenPlayer2 = datos2.enemigoString;
            nivelPlayer1 = datos2.variableInt1;

            // Matches the fighter by name. If no entry matches, strength and speed keep their
            // previous values; if several match, the last one wins.
            for(int i = 0; i < boxeadores.Count; i++)
            {
                if (imagenPlayer1 == boxeadores[i].nombre)
                {
                    fuerzaJugador = boxeadores[i].fuerza;
                    velocidadJugador = boxeadores[i].agilidad;
                }


            }

            file2.Close();
        }   
    }

    /// <summary>
    /// Records the finished match and overwrites both save files. Each call adds one fight to the
    /// totals and adds puntosP1 and estrellasP1 on top of the stored values, so the totals grow
    /// every time it is called.
    /// </summary>
    public void guardar()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(rutaArchivo);
        DatosAGuardar datos = new DatosAGuardar();

        // ganadorP1 is set by quitaVida1 or quitaVida2, so those must run before this for the win
        // or loss to count correctly.
        if(ganadorP1)
        {
            luchasGanadas = luchasGanadas + 1;
        }
        else
        {
            luchasPerdidas = luchasPerdidas + 1;
        }

        luchasTotales = luchasTotales + 1;
        // Match points go into both the spendable count and the lifetime total. 120 current plus
        // 20 earned gives 140.
        puntosActuales = puntosActuales + puntosP1;
        puntosTotales = puntosTotales + puntosP1;

        // Updates the played, won and lost counts on the chosen fighter's entry in the list that
        // is then saved.
        for (int i = 0; i < boxeadores.Count; i++)
        {
            if (imagenPlayer1 == boxeadores[i].nombre)
            {
                boxeadores[i].combates = boxeadores[i].combates + 1;

                if(ganadorP1)
                {
                    boxeadores[i].cGanados = boxeadores[i].cGanados + 1;
                }
                else
                {
                    boxeadores[i].cPerdidos = boxeadores[i].cPerdidos + 1;
                }
                
            }


        }

        datos.musica = musica;
        datos.sonido = sonido;
        datos.luchasTotales = luchasTotales;
        datos.luchasGanadas = luchasGanadas;
        datos.luchasPerdidas = luchasPerdidas;
        datos.puntosTotales = puntosTotales;
        datos.puntosActuales = puntosActuales;
        datos.imagenPlayer1 = imagenPlayer1;
        datos.imagenPlayer2 = imagenPlayer2;
        datos.imagenRing = imagenRing;
        datos.boxeadores = new List<DatosBoxeadores>();
        datos.boxeadores = boxeadores;
        datos.rings = new List<DatosRings>();
        datos.rings = rings;
        bf.Serialize(file, datos);
        file.Close();


        BinaryFormatter bf2 = new BinaryFormatter();
        FileStream file2 = File.Create(rutaArchivo2);
        DatosAGuardar2 datos2 = new DatosAGuardar2();
        // Stars are added the same way as points. 5 current stars plus 3 earned gives 8.
        estrellasActuales = estrellasActuales + estrellasP1;
        estrellasTotales = estrellasTotales + estrellasP1;
        datos2.estrellasActuales = estrellasActuales;
        datos2.estrellasTotales = estrellasTotales;
        datos2.jugadorString = imagenPlayer1;
        datos2.enemigoString = imagenPlayer2;
        // The second file's extra slots are written with fixed values. Of them, cargar reads back
        // only variableInt1, as the player level.
        datos2.variableBool1 = true;
        datos2.variableBool2 = true;
        datos2.variableBool3 = true;
        datos2.variableBool4 = true;
        datos2.variableBool5 = true;
        datos2.variableInt1 = nivelPlayer1;
        datos2.variableInt2 = 0;
        datos2.variableInt3 = 0;
        datos2.variableInt4 = 0;
        datos2.variableInt5 = 0;
        datos2.variableString1 = string.Empty;
        datos2.variableString2 = string.Empty;
        datos2.variableString3 = string.Empty;
        datos2.variableString4 = string.Empty;
        datos2.variableString5 = string.Empty;
        bf2.Serialize(file2, datos2);
        file2.Close();

        // The ranking and achievements are only sent when the player is signed in, using the
        // totals just saved.
        if (PlayServicesController.Instance.EstaLogeado())
        {
            PlayServicesController.Instance.enviaRanking(puntosTotales);
            PlayServicesController.Instance.logros(luchasTotales, puntosTotales, luchasGanadas);
        }
    }

    /// <summary>
    /// Toggles pause. A timeScale of 0 stops time-scaled updates and animations, and the pause
    /// button turns yellow while paused.
    /// </summary>
    public void pausarJuego()
    {
        pausar = !pausar;

        if (pausar == true)
        {    
            Time.timeScale = 0;
            panelPausa.SetActive(true);
            botonPausa1.color = new Color32(255, 255, 0, 255);
            
        }
        else
        {
            panelPausa.SetActive(false);
            Time.timeScale = 1;
            botonPausa1.color = new Color(1f, 1f, 1f, 1f);

        }
    }



    /// <summary>
    /// Lowers player 1's health and updates the bar. At 1 or less it rings the bell, puts player 1
    /// into the knocked-out state, marks player 2 as winner and fills the end texts. For example,
    /// health 30 hit by 29.5 leaves 0.5, which is a knockout.
    /// </summary>
    public void quitaVida1(float valor)
    {
        // No lower limit is enforced, so health can go negative, and the check below fires again
        // on every later hit.
        salud1 = salud1 - valor;

        health1.size = salud1 / 100;

        if (salud1 <= 1)
        {
            if (sonido)
            {
                AudioSource.PlayClipAtPoint(campana, new Vector3(0, 0, 0));
            }

            Player11P.player11P.muerto();
            ganadorP1 = false;
            textosFinal();
            
        }
    }

    /// <summary>
    /// Same as quitaVida1 for player 2. A knockout here marks player 1 as winner.
    /// </summary>
    public void quitaVida2(float valor)
    {
        salud2 = salud2 - valor;

        health2.size = salud2 / 100;

        if (salud2 <= 1)
        {
            if (sonido)
            {
                AudioSource.PlayClipAtPoint(campana, new Vector3(0, 0, 0));
            }

            Player21P.player21P.muerto();
            ganadorP1 = true;
            textosFinal();
        }
        
    }

    /// <summary>
    /// Fills the end panel texts. Fewer than three stars shows the get-stars prompt, and three
    /// stars shows the get-points prompt, matching the rewards in OnV4VCResult.
    /// </summary>
    public void textosFinal()
    {

       
        if(ganadorP1)
        {

            haGanado.text = language.GetTextValue("gana");
        }
        else
        {
            haGanado.text = language.GetTextValue("pierde");
        }
        
        puntosFinal.text = puntosP1.ToString();
        ptsFinal.text = language.GetTextValue("pts");
        if(estrellasP1 < 3)
        {
            consigueEstrellas.text = language.GetTextValue("consigueestrellas");
        }
        else
        {
            consigueEstrellas.text = language.GetTextValue("consiguepuntos");
        }  
        menuFin.text = language.GetTextValue("menu");
        luchaFin.text = language.GetTextValue("nuevalucha");

    }

    /// <summary>
    /// Both scene changes free assets no longer referenced before loading the next scene.
    /// </summary>
    public void nuevaPelea()
    {
        Resources.UnloadUnusedAssets();
        Application.LoadLevel("SelecEnemigo");
    }

    public void irAMenu()
    {
        Resources.UnloadUnusedAssets();
        Application.LoadLevel("menu");
    }
   
}
