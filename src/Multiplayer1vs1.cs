/*
 * Runs one online one-against-one boxing match scene. Start loads saved settings and progress from
 * two binary files, localizes the UI, registers this object as the update listener and signs in to
 * the play-services controller. Update then acts as a per-frame state machine: sign-in and
 * matchmaking with timeouts, creation of both boxers once the other participant's ready message
 * arrives, host selection, a 3-2-1 countdown that unpauses play, the star pickup shown at score
 * thresholds, and the staged end-of-match star animation. Damage arrives through quitaVida1 and
 * quitaVida2, which end the match and fill the end panel through textosFinal. Which score fields
 * are shown depends on whether this device is the host.
 */
using AlpacaSound;
using GooglePlayGames.BasicApi.Multiplayer;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using UnityEngine.UI;
using SmartLocalization;

public class Multiplayer1vs1 : MonoBehaviour, MPUpdateListener
{
    /// <summary>
    /// Awake sets this only for the first instance, so a later instance leaves it pointing at the
    /// earlier one.
    /// </summary>
    public static Multiplayer1vs1 multiplayer1vs1;

    //GA
    public GoogleAnalyticsV4 googleAnalytics;

    //TextosMultiidioma
    public Text salir;
    public Text salirText;
    public Text pdisp1;
    public Text pdisp2;
    public Text puntosP1Text;
    public Text puntosP2Text;
    public Text player2Text;
    public Text si;
    public Text no;
    public Text haGanado;
    public Text opAbandona;
    public Text puntosFinal;
    public Text ptsFinal;
    public Text consigueEstrellas;
    public Text menuFin;
    public Text luchaFin;
    public Text conectando;
    public Text conectado;
    public Text tvideo;
    public Text esperandoOponente;
    public Button nuevoCombate;
    public Button video;

    /// <summary>
    /// The local player's and the opponent's points as counted on this device. They are displayed
    /// and saved only when this device is the host.
    /// </summary>
    public int puntosP1;
    public int puntosP2;
    public int estrellasP1;
    public int estrellasP2;

    /// <summary>
    /// Score copies used on the device that is not the host. This class resets them, adds video and
    /// star bonuses to them and reads them, but does not fill them from messages.
    /// </summary>
    public int puntosP1Recib;
    public int puntosP2Recib;


    /// <summary>
    /// trigger1 to trigger3 stop the star pickup from showing again in the first, second and third
    /// score windows. This class only clears them.
    /// </summary>
    public bool trigger1;
    public bool trigger2;
    public bool trigger3;
    public bool trigger4;
    public bool trigger5;
    public bool trigger6;
    /// <summary>
    /// Starts true so play stays paused until the countdown ends. salirJuego toggles it.
    /// </summary>
    public bool pausar;

    //SCROLLBARS
    public Scrollbar health1;
    public Scrollbar health2;

    //UIs
    public GameObject panelStart;
    public GameObject panelSalir;
    public GameObject panelMultiplayer;
    public GameObject panelVideo;
    public GameObject el3;
    public GameObject el2;
    public GameObject el1;
    public GameObject camara;

    //IMAGENES FINAL
    public GameObject panelFin;
    public Animator aniEstrella1;
    public Animator aniEstrella2;
    public Image botonPausa1;
    public Image estrella1ui;
    public Image estrella2ui;
    public Image estrella3ui;
    public Image estrella1uiok;
    public Image estrella2uiok;
    public Image estrella3uiok;

    //POSICION DE LOS JUGADORES
    private Vector2 posicionP1;
    private Vector2 posicionP2;

    //RING
    public GameObject ringSprite;

    //JUGADORES
    private GameObject player1;
    private GameObject player2;
    private GameObject p1Cabeza;
    private GameObject p2Cabeza;

    //ESTRELLAS
    public GameObject estrella1;
    public GameObject estrella2;

    //FIN ESTRELLAS
    public GameObject estrellaFin1;
    public GameObject estrellaFin2;
    public GameObject estrellaFin3;

    //AUDIO
    public AudioClip sonidoEstrellas;
    public AudioClip pitido;
    public AudioClip campana;

    //CONTROLADORES
    public bool suenaLaEstrella1;
    public bool suenaLaEstrella2;
    /// <summary>
    /// Set when either boxer's health runs out. While it is true, Update drives the end panel and
    /// its star animations on every frame.
    /// </summary>
    public bool final;
    public bool jugadorListo;
    public bool oponenteListo;
    public bool oponenteAbandona;
    /// <summary>
    /// This device's participant ID, read once the room is connected. It is compared with host and
    /// with message senders.
    /// </summary>
    public string _myParticipantId;
    /// <summary>
    /// Each flag lets its score threshold reposition the star pickup only once per match.
    /// </summary>
    private bool nuevaEstrella1;
    private bool nuevaEstrella2;
    private bool nuevaEstrella3;
    /// <summary>
    /// Countdown stage flags. Each stage hands over to the next when its animation ends.
    /// </summary>
    private bool cuentaAtras1;
    private bool cuentaAtras2;
    private bool cuentaAtras3;
    /// <summary>
    /// These sound flags start true and are cleared after the sound plays, so each beep or star
    /// sound plays once per stage.
    /// </summary>
    private bool suenaPitido1;
    private bool suenaPitido2;
    private bool suenaPitido3;
    /// <summary>
    /// Starts true so the end panel is opened on the first final frame only.
    /// </summary>
    private bool panelFinCargado;
    /// <summary>
    /// These flags chain the three end stars: each one starts its star's animation and, when that
    /// animation is done, may set the next flag.
    /// </summary>
    private bool ponEstrella1;
    private bool ponEstrella2;
    private bool ponEstrella3;
    public bool ganadorP1;
    private bool terminaPanel;
    private bool suenaEstrella1;
    private bool suenaEstrella2;
    private bool suenaEstrella3;

    /// <summary>
    /// The participant ID of the first entry in the room's player list. The device whose own ID
    /// matches it acts as host.
    /// </summary>
    public string host;

    /// <summary>
    /// Health on a 0–100 scale. Each scrollbar shows it as a fraction.
    /// </summary>
    private float salud1 = 100f;
    private float salud2 = 100f;

    //AUDIO
    public bool musica;
    public bool sonido;

    //DatosGuardados
    public int luchasTotales;
    public int luchasGanadas;
    public int luchasPerdidas;
    public int puntosTotales;
    public int puntosActuales;

    //DatosGuardados2
    public int estrellasTotales;
    public int estrellasActuales;
    public string jugadorString;
    public string enemigoString;

    //DatosGuardados3
    public string imagenPlayer1;
    public string imagenPlayer2;
    public string imagenRing;

    public List<DatosBoxeadores> boxeadores;
    public List<DatosRings> rings;

    /// <summary>
    /// A local flag that keeps the connection stage of Update running. It is separate from the
    /// controller's own conectadoRoom.
    /// </summary>
    private bool conectadoRoom;
    /// <summary>
    /// Seconds spent waiting: for sign-in, and after joining the room, for the opponent's ready
    /// message.
    /// </summary>
    private float tiempoLogin;

    private float tiempoPlayer2;

    private string rutaArchivo;
    private string rutaArchivo2;

    private bool logueado;
    /// <summary>
    /// UpdateReceived sets this flag. Update consumes it, building both boxers and clearing it on
    /// the same frame.
    /// </summary>
    private bool player2Listo;
    /// <summary>
    /// Makes the host selection run only once.
    /// </summary>
    private bool comenzamos;

    private SmartLocalization.LanguageManager language;
    private string idiomaSistema;

    private void Awake()
    {
        if (multiplayer1vs1 == null)
        {
            multiplayer1vs1 = this;
        }
        // Paths of the two save files under the app's persistent data folder. cargar reads them
        // and guardar rewrites them.
        rutaArchivo = Application.persistentDataPath + "/data.dv";
        rutaArchivo2 = Application.persistentDataPath + "/data2.dv";
    }

    void Start()
    {
        // Keeps the screen on during matchmaking and play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Resets the controller's connection flags so state left from a previous match is not
        // treated as connected.
        PlayServicesController.Instance.conectadoRoom = false;
        PlayServicesController.Instance.oponenteConectado = false;

        PlayServicesController.Instance.hemosSalido = false;

        // The lists are created before cargar runs, so they stay empty rather than null when the
        // first save file is missing.
        boxeadores = new List<DatosBoxeadores>();
        rings = new List<DatosRings>();
        AdColony.OnV4VCResult = new AdColony.V4VCResultDelegate(this.OnV4VCResult);
        AdColony.Configure("version:1.0.4,store:google", "YOUR_ADCOLONY_APP_ID", new string[] { "YOUR_ADCOLONY_ZONE_ID" });


        // The listener is registered before sign-in and matchmaking, so incoming messages are
        // routed to UpdateReceived.
        PlayServicesController.Instance.updateListener = this;
        PlayServicesController.Instance.LogeaEnPlayServices();
        PlayServicesController.Instance.RequestInterstitial();

        // Turns the camera's pixel effect on or off to match the menu setting.
        if (MenuManager.menuManager.retroActivo)
        {
            camara.GetComponent<RetroPixel>().enabled = true;
        }
        else
        {
            camara.GetComponent<RetroPixel>().enabled = false;
        }
        // Must run before the ring sprite is loaded, because that load uses imagenRing from the
        // save file.
        cargar();

        ringSprite.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Rings/ring2Player" + imagenRing);

        puntosP1 = 0;
        puntosP2 = 0;
        estrellasP1 = 0;
        estrellasP2 = 0;

        tiempoLogin = 0f;
        tiempoPlayer2 = 0f;

        posicionP1 = new Vector2(0, -1.6f);
        posicionP2 = new Vector2(0, 1.6f);

        nuevaEstrella1 = true;
        nuevaEstrella2 = true;
        nuevaEstrella3 = true;

        trigger1 = false;
        trigger2 = false;
        trigger3 = false;
        trigger4 = false;
        trigger5 = false;
        trigger6 = false;
        pausar = true;

        final = false;

        suenaLaEstrella1 = false;
        suenaLaEstrella2 = false;

        cuentaAtras1 = false;
        cuentaAtras2 = false;
        cuentaAtras3 = false;

        suenaPitido1 = true;
        suenaPitido2 = true;
        suenaPitido3 = true;

        // Starts true so the end panel opens only on the first frame of the final stage.
        panelFinCargado = true;

        ponEstrella1 = false;
        ponEstrella2 = false;
        ponEstrella3 = false;

        terminaPanel = false;

        suenaEstrella1 = true;
        suenaEstrella2 = true;
        suenaEstrella3 = true;

        // Starts the connection stage of Update.
        conectadoRoom = true;

        logueado = false;
        jugadorListo = false;
        oponenteListo = false;
        player2Listo = false;

        oponenteAbandona = false;

        comenzamos = true;

        puntosP1Recib = 0;
        puntosP2Recib = 0;


        language = LanguageManager.Instance;

        // Uses the system language when a translation exists for it, and English otherwise.
        idiomaSistema = language.GetSupportedSystemLanguageCode();

        if (language.IsLanguageSupported(idiomaSistema))
        {
            language.ChangeLanguage(idiomaSistema);
        }
        else
        {
            language.ChangeLanguage("en");
        }

        salir.text = language.GetTextValue("salir");
        salirText.text = language.GetTextValue("salircombate");
        pdisp1.text = language.GetTextValue("pts");
        pdisp2.text = language.GetTextValue("pts");
        player2Text.text = language.GetTextValue("jugador") + " 2";
        no.text = language.GetTextValue("no");
        si.text = language.GetTextValue("si");
        conectando.text = language.GetTextValue("conectando");
        opAbandona.text = language.GetTextValue("abandona");
        tvideo.text = language.GetTextValue("gratis");

        // The status lines start blank; Update fills them in as the connection progresses.
        conectado.text = string.Empty;
        esperandoOponente.text = string.Empty;
    }


    void Update()
    {
        // The connection stage keeps running until the opponent is ready or the opponent timeout
        // shows an error.
        if (conectadoRoom)
        {
            if (!logueado)
            {
                // Matchmaking starts once, on the first frame the controller reports being signed
                // in.
                if (PlayServicesController.Instance.EstaLogeado())
                {
                    PlayServicesController.Instance.StartMatchMaking();
                    logueado = true;
                }
                else
                {
                    conectado.text = string.Empty;
                    esperandoOponente.text = string.Empty;
                    // Sign-in gets 60 seconds, which is about 1800 frames at 30 fps. After that
                    // the error text and the new-fight button appear, but polling continues.
                    tiempoLogin += Time.deltaTime;
                    if (tiempoLogin >= 60f)
                    {
                        conectado.text = language.GetTextValue("error");
                        esperandoOponente.text = language.GetTextValue("errorMultiplayer");
                        nuevoCombate.enabled = true;
                    }
                }

            }
            // Also runs on the same frame in which sign-in succeeded.
            if (logueado)
            {
                conectado.text = language.GetTextValue("conectado");
                if (PlayServicesController.Instance.conectadoRoom)
                {
                    esperandoOponente.text = language.GetTextValue("comenzandoCombate");

                    nuevoCombate.enabled = false;
                    jugadorListo = true;
                    _myParticipantId = PlayServicesController.Instance.GetMyParticipantId();
                    // The ready message, with this device's start position and boxer prefab name,
                    // is sent reliably on every frame of this stage, not only once.
                    PlayServicesController.Instance.enviaMiUpdateReliable(jugadorListo, posicionP1, false, 0,0, imagenPlayer1);

                    // The 20-second opponent timeout starts counting only after the room connects.
                    // When it expires, this stage ends with an error and no boxers are built.
                    if (!player2Listo)
                    {
                        tiempoPlayer2 += Time.deltaTime;
                        if(tiempoPlayer2 >= 20f)
                        {
                            conectado.text = language.GetTextValue("error");
                            esperandoOponente.text = language.GetTextValue("errorMultiplayer");
                            nuevoCombate.enabled = true;
                            conectadoRoom = false;
                        }
                    }
                    else
                    {
                        conectadoRoom = false;
                    }

                }
                else
                {
                    esperandoOponente.text = language.GetTextValue("esperandoOponente");
                }
            }
        }

        // Builds both boxers on the frame after UpdateReceived marks the opponent ready. Clearing
        // player2Listo at the end stops duplicates, and setting oponenteListo makes UpdateReceived
        // ignore later ready messages.
        if (player2Listo)
        {
            // The local boxer uses the prefab name restored from the save file.
            player1 = Instantiate(Resources.Load<GameObject>("Prefabs/" + imagenPlayer1)) as GameObject;
            player1.name = "PLAYER1";
            player1.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            GetComponent<Multiplayer1vs1>().player1 = player1;
            player1.AddComponent<Player1Multiplayer>();
            player1.GetComponent<Player1Multiplayer>().punio1 = player1.transform.Find("Punio1").gameObject;
            player1.GetComponent<Player1Multiplayer>().punio2 = player1.transform.Find("Punio2").gameObject;
            p1Cabeza = player1.transform.Find("Cabeza").gameObject;
            player1.GetComponent<Player1Multiplayer>().cabeza = p1Cabeza;
            player1.GetComponent<Player1Multiplayer>().sudor1 = player1.transform.Find("Sudor1").gameObject;
            p1Cabeza.AddComponent<CabezaP1Multiplayer>();

            // Gives the first three children side-specific names. This relies on the prefab
            // keeping its two fists and its head as children 0 to 2.
            player1.transform.GetChild(0).name = "p1Punio1";
            player1.transform.GetChild(1).name = "p1Punio2";
            player1.transform.GetChild(2).name = "p1Cabeza";

            // Rotated 180 degrees about X so the local boxer at the bottom faces the opponent.
            player1.transform.Rotate(180f, 0f, 0f);
            player1.transform.position = posicionP1;


            // The opponent's prefab name comes from its ready message, through UpdateReceived.
            player2 = Instantiate(Resources.Load<GameObject>("Prefabs/" + imagenPlayer2)) as GameObject;
            player2.name = "PLAYER2";
            player2.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            GetComponent<Multiplayer1vs1>().player2 = player2;
            player2.AddComponent<Player2Multiplayer>();
            player2.GetComponent<Player2Multiplayer>().punio1 = player2.transform.Find("Punio1").gameObject;
            player2.GetComponent<Player2Multiplayer>().punio2 = player2.transform.Find("Punio2").gameObject;
            p2Cabeza = player2.transform.Find("Cabeza").gameObject;
            player2.GetComponent<Player2Multiplayer>().cabeza = p2Cabeza;
            player2.GetComponent<Player2Multiplayer>().sudor2 = player2.transform.Find("Sudor1").gameObject;
            p2Cabeza.AddComponent<CabezaP2Multiplayer>();

            player2.transform.GetChild(0).name = "p2Punio1";
            player2.transform.GetChild(1).name = "p2Punio2";
            player2.transform.GetChild(2).name = "p2Cabeza";

            player2.transform.position = posicionP2;

            oponenteListo = true;
            player2Listo = false;
        }

        // Host selection runs once, after this device and the opponent are both ready.
        if (comenzamos && jugadorListo && oponenteListo)
        {
            comenzamos = false;

            List<Participant> allPlayers = PlayServicesController.Instance.GetAllPlayers();


            // The first participant in the list is taken as host. The name label shows the entry
            // that is not this device, which needs at least two entries.
            host = allPlayers[0].ParticipantId;

            if (_myParticipantId == host)
            {
                player2Text.text = allPlayers[1].DisplayName;
            }
            else
            {
                player2Text.text = allPlayers[0].DisplayName;
            }


            // The countdown starts after a 2-second delay.
            Invoke("comienzaCombate", 2f);

        }

        if (final)
        {
            if (panelFinCargado)
            {
                panelFin.SetActive(true);
                // Shows the video panel only if a rewarded video is available at that moment.
                if (AdColony.IsV4VCAvailable("YOUR_ADCOLONY_ZONE_ID"))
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
            // Runs once and starts the star chain only if at least one star was collected.
            if (terminaPanel)
            {
                if (estrellasP1 > 0)
                {
                    ponEstrella1 = true;
                }
                terminaPanel = false;
            }

            if (ponEstrella1)
            {
                estrellaFin1.SetActive(true);
                if (sonido)
                {
                    if (suenaEstrella1)
                    {
                        AudioSource.PlayClipAtPoint(sonidoEstrellas, new Vector3(0, 0, 0));
                        suenaEstrella1 = false;
                    }
                }

                // The next star waits until this animation has played through once. For example,
                // estrellasP1 = 2 shows star 1, then star 2, and stops there because 2 > 2 is
                // false.
                if (estrellaFin1.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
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
                if (sonido)
                {
                    if (suenaEstrella2)
                    {
                        AudioSource.PlayClipAtPoint(sonidoEstrellas, new Vector3(0, 0, 0));
                        suenaEstrella2 = false;
                    }
                }

                if (estrellaFin2.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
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
                if (sonido)
                {
                    if (suenaEstrella3)
                    {
                        AudioSource.PlayClipAtPoint(sonidoEstrellas, new Vector3(0, 0, 0));
                        suenaEstrella3 = false;
                    }
                }
                if (estrellaFin3.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
                {
                    ponEstrella3 = false;
                }

            }

            //PUNTOS FINALES
            if (_myParticipantId == host)
            {
                puntosFinal.text = puntosP1.ToString();
            }
            else
            {
                puntosFinal.text = puntosP1Recib.ToString();
            }
        }


        //CUENTAS ATRAS INICIO
        if (cuentaAtras3)
        {
            el3.SetActive(true);
            if (el3.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.35f)
            {
                if (sonido)
                {
                    if (suenaPitido3)
                    {
                        AudioSource.PlayClipAtPoint(pitido, new Vector3(0, 0, 0));
                        suenaPitido3 = false;
                    }
                }
            }
            if (el3.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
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
                if (sonido)
                {
                    if (suenaPitido2)
                    {
                        AudioSource.PlayClipAtPoint(pitido, new Vector3(0, 0, 0));
                        suenaPitido2 = false;
                    }
                }
            }
            if (el2.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                el2.SetActive(false);
                cuentaAtras2 = false;
                cuentaAtras1 = true;
            }
        }
        // After the last digit the bell rings, the start panel hides and play is unpaused.
        if (cuentaAtras1)
        {
            el1.SetActive(true);
            if (el1.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.35f)
            {
                if (sonido)
                {
                    if (suenaPitido1)
                    {
                        AudioSource.PlayClipAtPoint(pitido, new Vector3(0, 0, 0));
                        suenaPitido1 = false;
                    }
                }
            }
            if (el1.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                el1.SetActive(false);
                cuentaAtras1 = false;

                if (sonido)
                {
                    AudioSource.PlayClipAtPoint(campana, new Vector3(0, 0, 0));
                }
                panelStart.SetActive(false);
                pausar = false;
            }
        }
        //CUENTAS ATRAS FINAL

        //CHECK CONTROL PUNTOS
        if (sonido)
        {
            if (suenaLaEstrella1)
            {
                AudioSource.PlayClipAtPoint(sonidoEstrellas, new Vector3(0, 0, 0));
                suenaLaEstrella1 = false;
            }
            if (suenaLaEstrella2)
            {
                AudioSource.PlayClipAtPoint(sonidoEstrellas, new Vector3(0, 0, 0));
                suenaLaEstrella2 = false;
            }
        }
            
        // The host reads its own counters; the other device shows the received copies.
        if (_myParticipantId == host)
        {
            //ACTUALIZACIÓN PUNTOS
            puntosP1Text.text = puntosP1.ToString();
            puntosP2Text.text = puntosP2.ToString();

            //APARICIÓN DE ESTRELLAS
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


            // The pickup is visible in the score windows 8–12, 16–20 and 24–28 unless the matching
            // trigger is set, and hidden outside them. For example, a score of 10 shows it unless
            // trigger1 is set, and a score of 14 hides it.
            if (puntosP1 > 7 && puntosP1 < 13)
            {
                if(!trigger1)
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
        else
        {
            //ACTUALIZACIÓN PUNTOS
            puntosP1Text.text = puntosP1Recib.ToString();
            puntosP2Text.text = puntosP2Recib.ToString();

            //APARICIÓN DE ESTRELLAS
            if (puntosP1Recib == 8)
            {
                posEstrella1();
            }
            if (puntosP1Recib == 16)
            {
                posEstrella2();
            }
            if (puntosP1Recib == 24)
            {
                posEstrella3();
            }


            if (puntosP1Recib > 7 && puntosP1Recib < 13)
            {
                if (!trigger1)
                {
                    estrella1.SetActive(true);
                }
            }
            else if (puntosP1Recib > 15 && puntosP1Recib < 21)
            {
                if (!trigger2)
                {
                    estrella1.SetActive(true);
                }
            }
            else if (puntosP1Recib > 23 && puntosP1Recib < 29)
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
    }

    /// <summary>
    /// Handles the rewarded-video result. Only one branch runs, because estrellasP1 is read before
    /// it is set to 3: 0 stars gives +6 and starts at star 1, 1 star gives +4 and starts at star 2,
    /// 2 stars give +2 and start at star 3, and 3 stars give +10. Both score counters are raised,
    /// so the display is correct for either role.
    /// </summary>
    private void OnV4VCResult(bool success, string name, int amount)
    {
        if (success)
        {
            string eleccion = string.Empty;
            if (estrellasP1 == 0)
            {
                ponEstrella1 = true;
                puntosP1 += 6;
                puntosP1Recib += 6;
                consigueEstrellas.text = "+ 6 " + language.GetTextValue("pts");
                eleccion = "MultiplayerEstrellas";
            }

            if (estrellasP1 == 1)
            {
                ponEstrella2 = true;
                puntosP1 += 4;
                puntosP1Recib += 4;
                consigueEstrellas.text = "+ 4 " + language.GetTextValue("pts");
                eleccion = "MultiplayerEstrellas";
            }

            if (estrellasP1 == 2)
            {
                ponEstrella3 = true;
                puntosP1 += 2;
                puntosP1Recib += 2;
                consigueEstrellas.text = "+ 2 " + language.GetTextValue("pts");
                eleccion = "MultiplayerEstrellas";
            }
            if(estrellasP1 == 3)
            {
                puntosP1 += 10;
                puntosP1Recib += 10;
                consigueEstrellas.text = "+ 10 " + language.GetTextValue("pts");
                eleccion = "MultiplayerPunto";
            }
            // Setting 3 here means any star chain that was started runs on through the third star,
            // and guardar later adds 3 stars.
            estrellasP1 = 3;

            if (_myParticipantId == host)
            {
                puntosFinal.text = puntosP1.ToString();
            }
            else
            {
                puntosFinal.text = puntosP1Recib.ToString();
            }

            // Hides the video button so the reward can be claimed only once from this screen.
            video.gameObject.SetActive(false);



            string eventoStr = "Video";
            // The analytics event records whether stars or plain points were granted.
            Dictionary<string, object> eventData = new Dictionary<string, object>
            {
              {"Escena", eleccion }
            };
            UnityAnalytics.CustomEvent(eventoStr, eventData);
        }
    }

    #region //CARGAR Y GUARDAR
    /// <summary>
    /// Restores part of the saved state from the two files. A file that does not exist leaves its
    /// fields as they were.
    /// </summary>
    public void cargar()
    {
        if (File.Exists(rutaArchivo))
        {
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Open(rutaArchivo, FileMode.Open);

            DatosAGuardar datos = (DatosAGuardar)bf.Deserialize(file);
            musica = datos.musica;
            sonido = datos.sonido;
            luchasTotales = datos.luchasTotales;
            luchasGanadas = datos.luchasGanadas;
            luchasPerdidas = datos.luchasPerdidas;
            puntosTotales = datos.puntosTotales;
            puntosActuales = datos.puntosActuales;
            imagenPlayer1 = datos.imagenPlayer1;
            imagenRing = datos.imagenRing;
            boxeadores = datos.boxeadores;
            rings = datos.rings;
            file.Close();
        }

        if (File.Exists(rutaArchivo2))
        {
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Open(rutaArchivo2, FileMode.Open);

            DatosAGuardar2 datos = (DatosAGuardar2)bf.Deserialize(file);

            estrellasTotales = datos.estrellasTotales;
            estrellasActuales = datos.estrellasActuales;
            jugadorString = datos.jugadorString;
            enemigoString = datos.enemigoString;

            file.Close();
        }
    }

    /// <summary>
    /// Records the match result: fight counts, points (the host's own or the received copy), the
    /// record of the boxer matching imagenPlayer1, and stars. It then rewrites both files and
    /// submits to the leaderboard and achievements when signed in. Every call adds to the counters
    /// again.
    /// </summary>
    public void guardar()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(rutaArchivo);

        DatosAGuardar datos = new DatosAGuardar();

        if (ganadorP1)
        {
            luchasGanadas++;
        }
        else
        {
            luchasPerdidas++;
        }

        luchasTotales++;

        if (_myParticipantId == host)
        {
            puntosActuales += puntosP1;
            puntosTotales += puntosP1;
        }
        else
        {
            puntosActuales += puntosP1Recib;
            puntosTotales += puntosP1Recib;
        }

        // Every boxer entry whose name matches imagenPlayer1 gets the fight and its result added.
        for (int i = 0; i < boxeadores.Count; i++)
        {
            if (imagenPlayer1 == boxeadores[i].nombre)
            {
                boxeadores[i].combates++;
                if (ganadorP1)
                {
                    boxeadores[i].cGanados++;
                }
                else
                {
                    boxeadores[i].cPerdidos++;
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

        // This match's stars are added to both the current and the lifetime totals.
        estrellasActuales += estrellasP1;

        estrellasTotales += estrellasP1;

        datos2.estrellasActuales = estrellasActuales;
        datos2.estrellasTotales = estrellasTotales;
        datos2.jugadorString = jugadorString;
        datos2.enemigoString = enemigoString;
        datos2.variableBool1 = true;
        datos2.variableBool2 = true;
        datos2.variableBool3 = true;
        datos2.variableBool4 = true;
        datos2.variableBool5 = true;
        datos2.variableInt1 = 0;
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

        // The leaderboard score and the achievements use the lifetime totals just updated.
        if (PlayServicesController.Instance.EstaLogeado())
        {
            PlayServicesController.Instance.enviaRanking(puntosTotales);
            PlayServicesController.Instance.logros(luchasTotales, puntosTotales, luchasGanadas);
        }

    }
    #endregion


    /// <summary>
    /// Called through Invoke from Update. It swaps the waiting panel for the start panel and starts
    /// the countdown at 3.
    /// </summary>
    public void comienzaCombate()
    {
        panelMultiplayer.SetActive(false);
        panelStart.SetActive(true);
        cuentaAtras3 = true;
    }

    /// <summary>
    /// Toggles the pause and the exit panel together; the panel is shown exactly while pausar is
    /// true.
    /// </summary>
    public void salirJuego()
    {
        pausar = !pausar;
        if (pausar)
        {
            panelSalir.SetActive(true);
        }
        else
        {
            panelSalir.SetActive(false);
        }
    }

    /// <summary>
    /// Example: salud1 at 100 with valor 30 drops to 70, and the bar size becomes 0.7. When health
    /// reaches 1 or less, the match ends as a loss.
    /// </summary>
    public void quitaVida1(float valor)
    {
        salud1 -= valor;
        health1.size = salud1 / 100;

        if (salud1 <= 1f)
        {
            // The final state is sent reliably before the match is closed.
            Player1Multiplayer.player1Multiplayer.multiplayerUpdateReliable();

            if (sonido)
            {
                AudioSource.PlayClipAtPoint(campana, new Vector3(0, 0, 0));
            }

            Player1Multiplayer.player1Multiplayer.muerto();


            // Must be set before textosFinal runs, because textosFinal chooses the result text
            // from it.
            ganadorP1 = false;
            Time.timeScale = 0f;
            PlayServicesController.Instance.muestraPubli();
            Time.timeScale = 1f;

            Player1Multiplayer.player1Multiplayer.daEnCabeza = false;

            final = true;

            textosFinal();
        }
    }

    /// <summary>
    /// Mirrors quitaVida1 for the opponent. Health of 1 or less here makes the local player the
    /// winner.
    /// </summary>
    public void quitaVida2(float valor)
    {
        salud2 -= valor;
        health2.size = salud2 / 100;

        if (salud2 <= 1f)
        {
            Player1Multiplayer.player1Multiplayer.multiplayerUpdateReliable();

            if (sonido)
            {
                AudioSource.PlayClipAtPoint(campana, new Vector3(0, 0, 0));
            }

            Player2Multiplayer.player2Multiplayer.muerto();

            ganadorP1 = true;
            Time.timeScale = 0f;
            PlayServicesController.Instance.muestraPubli();
            Time.timeScale = 1f;

            Player1Multiplayer.player1Multiplayer.daEnCabeza = false;

            final = true;

            textosFinal();
        }
    }

    /// <summary>
    /// Fills the end panel and leaves the room. The host shows puntosP1 unchanged; the other device
    /// first adds a star bonus of +2, +4 or +6 for 1, 2 or 3 stars. For example, 20 points with 2
    /// stars shows 24.
    /// </summary>
    public void textosFinal()
    {
        if (ganadorP1)
        {
            haGanado.text = language.GetTextValue("gana");
        }
        else
        {
            haGanado.text = language.GetTextValue("pierde");
        }

        //PUNTOS FINAL 
        if (_myParticipantId == host)
        {
            puntosFinal.text = puntosP1.ToString();
        }
        else
        {
            if (estrellasP1 == 1)
            {
                puntosP1Recib += 2;
            }
            else if (estrellasP1 == 2)
            {
                puntosP1Recib += 4;
            }
            else if (estrellasP1 == 3)
            {
                puntosP1Recib += 6;
            }
            puntosFinal.text = puntosP1Recib.ToString();
        }

        ptsFinal.text = language.GetTextValue("pts");
        //INFORMACIÓN VIDEO
        if (estrellasP1 < 3)
        {
            consigueEstrellas.text = language.GetTextValue("consigueestrellas");
        }
        else
        {
            consigueEstrellas.text = language.GetTextValue("consiguepuntos");
        }


        menuFin.text = language.GetTextValue("menu");
        luchaFin.text = language.GetTextValue("nuevalucha");

        PlayServicesController.Instance.SalirRoom();

        // If the opponent left, the win text is shown and a paused game is unpaused through
        // salirJuego, which also hides the exit panel.
        if (oponenteAbandona)
        {
            if (pausar)
            {
                salirJuego();
            }
            haGanado.text = language.GetTextValue("gana");
            opAbandona.enabled = true;
            final = true;
        }
        else
        {
            opAbandona.enabled = false;
        }


    }

    public void nuevaPelea()
    {
        // Frees unused assets before loading the selection scene.
        Resources.UnloadUnusedAssets();
        Application.LoadLevel("SelecBoxeadorMultiplayer");
    }


    public void irAMenu()
    {
        Resources.UnloadUnusedAssets();
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// Leaves a match before it ends. jugadorListo is cleared before the last reliable send; then
    /// the room is left, the ad is removed and the menu loads.
    /// </summary>
    public void irAMenuSinAcabar()
    {
        jugadorListo = false;
        Player1Multiplayer.player1Multiplayer.multiplayerUpdateReliable();
        PlayServicesController.Instance.SalirRoom();
        PlayServicesController.Instance.destruyePubli();
        irAMenu();
    }



    /// <summary>
    /// Each posEstrella method moves the single pickup object at most once per match, using the
    /// flag that Start set.
    /// </summary>
    private void posEstrella1()
    {
        if (nuevaEstrella1)
        {
            estrella1.transform.position = new Vector2(Random.Range(-1.8f, 1.8f), Random.Range(-2.2f, 0f));
            nuevaEstrella1 = false;
        }
    }

    private void posEstrella2()
    {
        if (nuevaEstrella2)
        {
            estrella1.transform.position = new Vector2(Random.Range(-1.8f, 1.8f), Random.Range(-2.2f, 0f));
            nuevaEstrella2 = false;
        }
    }

    private void posEstrella3()
    {
        if (nuevaEstrella3)
        {
            estrella1.transform.position = new Vector2(Random.Range(-1.8f, 1.8f), Random.Range(-2.2f, 0f));
            nuevaEstrella3 = false;
        }
    }

    /// <summary>
    /// The device's own messages are ignored. Until the boxers are created, a message from the
    /// other side marks it ready and sets its boxer prefab name. The other parameters are not used here.
    /// </summary>
    public void UpdateReceived(string senderId, int messageNum, bool listo, Vector2 movimiento, bool pegar, int puntosP1, int puntosP2, string nombre)
    {
        // After oponenteListo is set, later messages do not rebuild the boxers. The prefab name
        // stored here is used by Update on the following frame.
        if (_myParticipantId != senderId && !oponenteListo)
        {
            player2Listo = true;
            imagenPlayer2 = nombre;
        }
    }
}
