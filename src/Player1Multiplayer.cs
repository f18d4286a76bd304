/*
 * Drives the local fighter in a networked one-on-one match. FixedUpdate applies the on-screen
 * joystick axes as force and runs the punch, hit and fall motions, picking one by the current
 * Animator state and its normalized time. After most moves it sends the position, punch flag and
 * both scores through PlayServicesController. A throttled check ends the match as an opponent
 * forfeit when Player2Multiplayer has sent nothing for timeOutThreshold seconds. Other code starts
 * punches and hits by setting pegar or daEnCabeza, and starts a fall by calling muerto.
 */
using CnControls;
using UnityEngine;

public class Player1Multiplayer : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the first instance only; later instances never replace it.
	/// </summary>
	public static Player1Multiplayer player1Multiplayer;
	public Vector2 posicion;
	public bool pegar;
	public bool daEnCabeza;
	public GameObject punio1;
	public GameObject punio2;
	public GameObject cabeza;
	public GameObject sudor1;

	public Animator anim;

	public float fuerzaMovimiento = 100;
	private AudioSource golpe;

	private Vector2 punio1Pos;
	private Vector2 punio2Pos;
	private Vector2 movimiento;
	private Vector2 meMuevo;

	private Rigidbody2D body;

	/// <summary>
	/// Set by muerto; while the fall clip plays, the body is pushed up by muevete on each fixed
	/// step.
	/// </summary>
	private bool contraCuerdas;
	private float muevete;

	/// <summary>
	/// The Time.time after which the next disconnection check may run; it starts at zero, so the
	/// first send checks at once.
	/// </summary>
	private float _nextTimeoutCheck;
	public float timeOutThreshold = 20.0f;
	private float _timeOutCheckInterval = 1.0f;

	void Awake ()
	{
		if (player1Multiplayer == null) {
			player1Multiplayer = this;
		}
		body = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();
	}

	// Use this for initialization
	void Start ()
	{
		golpe = GetComponent<AudioSource> ();
		pegar = false;
		daEnCabeza = false;
		contraCuerdas = false;
		if (Multiplayer1vs1.multiplayer1vs1.imagenPlayer1 ==
			"SATORU" || Multiplayer1vs1.multiplayer1vs1.imagenPlayer1 == "SANTA") {
			// The two listed images get sorting order 1 here, and pegando restores that same value
			// after a punch.
			GetComponent<SpriteRenderer> ().sortingOrder = 1;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void FixedUpdate ()
	{
		// golpeado acts only while the opponent is in a punch state, so daEnCabeza stays set
		// across steps until then.
		if (daEnCabeza) {
			golpeado ();
		}
		if (pegar) {
			meMuevo = new Vector2 (body.transform.position.x, body.transform.position.y);
			// The update goes out while pegar is still true, so the punch reaches the opponent;
			// pegar is cleared only afterwards.
			multiplayerUpdate ();
			pegar = false;
			pega ();
		}

		movimiento = new Vector2 (CnInputManager.GetAxis ("Horizontal"), CnInputManager.GetAxis ("Vertical")) *
		fuerzaMovimiento;		

		posicion = new Vector2 (body.transform.position.x, body.transform.position.y);
		punio1Pos = new Vector2 (punio1.transform.position.x, punio1.transform.position.y);
		punio2Pos = new Vector2 (punio2.transform.position.x, punio2.transform.position.y);

		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("cae")) {
			// MoveTowards allows up to 0.3, which is more than any muevete, so the full offset is
			// applied: with muevete 0.025 the body rises 0.025 per step.
			if (contraCuerdas) {
				body.mass = 2;
				Vector2 posAux = new Vector2 (body.transform.position.x, body.transform.position.y + muevete);
				body.transform.position = Vector2.MoveTowards (posicion, posAux, 0.3f);

				meMuevo = new Vector2 (body.transform.position.x, body.transform.position.y);
				PlayServicesController.Instance.enviaMiUpdateReliable (Multiplayer1vs1.multiplayer1vs1.jugadorListo,
					meMuevo, pegar, Multiplayer1vs1.multiplayer1vs1.puntosP1, Multiplayer1vs1.multiplayer1vs1.puntosP2, string.Empty);
			}
			// Past 89% of the fall clip the body turns kinematic and the Animator is reset and
			// disabled, freezing the fighter in place.
			if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.89f) {
				body.isKinematic = true;
				anim.Rebind ();
				anim.enabled = false;
			}
		}
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("pegaA")) {
			pegando ();
			// The fist moves 0.017 up per step in the first half of the clip and 0.017 down in the
			// second half.
			Vector2 pos1 = new Vector2 (punio1.transform.position.x, punio1.transform.position.y + 0.017f);
			Vector2 pos2 = new Vector2 (punio1.transform.position.x, punio1.transform.position.y - 0.017f);
			if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.5f) {
				punio1.transform.position = Vector2.MoveTowards (punio1Pos, pos1, 0.3f);
			} else {
				punio1.transform.position = Vector2.MoveTowards (punio1Pos, pos2, 0.3f);
			}

		} else if (anim.GetCurrentAnimatorStateInfo (0).IsName ("pegaB")) {
			pegando ();
			Vector2 pos1 = new Vector2 (punio2.transform.position.x, punio2.transform.position.y + 0.017f);	
			Vector2 pos2 = new Vector2 (punio2.transform.position.x, punio2.transform.position.y - 0.017f);

			if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.5f) {
				punio2.transform.position = Vector2.MoveTowards (punio2Pos, pos1, 0.3f);
			} else {
				punio2.transform.position = Vector2.MoveTowards (punio2Pos, pos2, 0.3f);
			}
		} 
		else if (anim.GetCurrentAnimatorStateInfo (0).IsName ("golpe")) {
			
			// A hit pushes the body 0.05 down per step and sends an unreliable update with the
			// punch flag false.
			Vector2 pos = new Vector2 (body.transform.position.x, body.transform.position.y - 0.05f);
			body.transform.position = Vector2.MoveTowards (posicion, pos, 0.5f);

			meMuevo = new Vector2 (body.transform.position.x, body.transform.position.y);
			PlayServicesController.Instance.enviaMiUpdate (Multiplayer1vs1.multiplayer1vs1.jugadorListo, meMuevo,
				false, Multiplayer1vs1.multiplayer1vs1.puntosP1, Multiplayer1vs1.multiplayer1vs1.puntosP2, string.Empty);

			// The sprite flashes by normalized time: red below 0.3, white from 0.3, red from 0.5
			// and white from 0.8. At 0.4, for example, it is white.
			GetComponent<SpriteRenderer> ().color = Color.red;
			if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime >= 0.8f) {
				GetComponent<SpriteRenderer> ().color = Color.white;
			} else if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime >= 0.5f) {
				GetComponent<SpriteRenderer> ().color = Color.red;
			} else if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime >= 0.3f) {
				GetComponent<SpriteRenderer> ().color = Color.white;
			}

		} else {				

			// The fists snap back to the body. The head is reactivated unless an opponent punch is
			// still below 0.9 normalized time.
			punio1.transform.position = posicion;
			punio2.transform.position = posicion;

			if (Player2Multiplayer.player2Multiplayer.anim.GetCurrentAnimatorStateInfo (0).IsName ("pegaA") ||
				Player2Multiplayer.player2Multiplayer.anim.GetCurrentAnimatorStateInfo (0).IsName ("pegaB")) {
				if (Player2Multiplayer.player2Multiplayer.anim.GetCurrentAnimatorStateInfo (0).normalizedTime >= 0.9) {
					cabeza.SetActive (true);
				}
			} else {
				cabeza.SetActive (true);
			}

			// Force and updates are skipped while the match is paused or over, so the body then
			// moves only by physics momentum.
			if (!Multiplayer1vs1.multiplayer1vs1.pausar && !Multiplayer1vs1.multiplayer1vs1.final) {
				body.AddForce (movimiento);			
				meMuevo = new Vector2 (body.transform.position.x, body.transform.position.y);
				multiplayerUpdate ();
			}
		}
	}

	/// <summary>
	/// Sends an unreliable state update, then runs the disconnection check at most once per
	/// _timeOutCheckInterval seconds.
	/// </summary>
	private void multiplayerUpdate ()
	{
		PlayServicesController.Instance.enviaMiUpdate (Multiplayer1vs1.multiplayer1vs1.jugadorListo, meMuevo,
			pegar, Multiplayer1vs1.multiplayer1vs1.puntosP1, Multiplayer1vs1.multiplayer1vs1.puntosP2, string.Empty);
		if (Time.time > _nextTimeoutCheck) {
			CompruebaDesconexion ();
			_nextTimeoutCheck = Time.time + _timeOutCheckInterval;
		}
	}

	/// <summary>
	/// Same as multiplayerUpdate but sends reliably; both methods share _nextTimeoutCheck, so their
	/// checks are throttled together.
	/// </summary>
	public void multiplayerUpdateReliable ()
	{	
		PlayServicesController.Instance.enviaMiUpdateReliable (Multiplayer1vs1.multiplayer1vs1.jugadorListo, meMuevo,
			pegar, Multiplayer1vs1.multiplayer1vs1.puntosP1, Multiplayer1vs1.multiplayer1vs1.puntosP2, string.Empty);

		if (Time.time > _nextTimeoutCheck) {
			CompruebaDesconexion ();
			_nextTimeoutCheck = Time.time + _timeOutCheckInterval;
		}
	}

	private void CompruebaDesconexion ()
	{
		// With a threshold of 20 and Time.time at 100, an opponent last heard before 80 counts as
		// gone. This player then wins and the end texts are built before final is set.
		if (Player2Multiplayer.player2Multiplayer._lastUpdateTime < Time.time - timeOutThreshold) {
			Multiplayer1vs1.multiplayer1vs1.ganadorP1 = true;
			Multiplayer1vs1.multiplayer1vs1.oponenteAbandona = true;
			Multiplayer1vs1.multiplayer1vs1.textosFinal ();
			Multiplayer1vs1.multiplayer1vs1.final = true;
		}
	}

	public void pega ()
	{
		// When the opponent is at or to the right of this fighter, pegaB plays; otherwise pegaA
		// plays. Sorting order 3 draws the puncher on top until pegando lowers it.
		if (Player2Multiplayer.player2Multiplayer.posicion.x >= posicion.x) {
			anim.SetTrigger ("pegaB");
		} else {
			anim.SetTrigger ("pegaA");
		}
		GetComponent<SpriteRenderer> ().sortingOrder = 3;
	}

	private void pegando ()
	{
		// The body bobs 0.03 up in the first half of the punch and 0.03 down in the second half.
		// The punch flag is sent true only during the first half.
		Vector2 pos1 = new Vector2 (body.transform.position.x, body.transform.position.y + 0.03f);
		Vector2 pos2 = new Vector2 (body.transform.position.x, body.transform.position.y - 0.03f);
		if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.5f) {
			body.transform.position = Vector2.MoveTowards (posicion, pos1, 0.3f);
			meMuevo = new Vector2 (body.transform.position.x, body.transform.position.y);
			PlayServicesController.Instance.enviaMiUpdate (Multiplayer1vs1.multiplayer1vs1.jugadorListo, meMuevo,
				true, Multiplayer1vs1.multiplayer1vs1.puntosP1, Multiplayer1vs1.multiplayer1vs1.puntosP2, string.Empty);
		} else {
			body.transform.position = Vector2.MoveTowards (posicion, pos2, 0.3f);

			meMuevo = new Vector2 (body.transform.position.x, body.transform.position.y);
			PlayServicesController.Instance.enviaMiUpdate (Multiplayer1vs1.multiplayer1vs1.jugadorListo, meMuevo,
				false, Multiplayer1vs1.multiplayer1vs1.puntosP1, Multiplayer1vs1.multiplayer1vs1.puntosP2, string.Empty);
		}

		// From 0.8 normalized time the sorting order drops back to the value Start gives this
		// image.
		if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime >= 0.8f) {
			if (Multiplayer1vs1.multiplayer1vs1.imagenPlayer1 ==
				"SATORU" || Multiplayer1vs1.multiplayer1vs1.imagenPlayer1 == "SANTA") {
				GetComponent<SpriteRenderer> ().sortingOrder = 1; 
			} else {
				GetComponent<SpriteRenderer> ().sortingOrder = 2; 
			}			
		
		}
	}

	private void golpeado ()
	{
		// A hit lands only while the opponent's punch clip plays. The head and both sweat objects
		// are hidden, then this sweat object is moved to the body and shown.
		if (Player2Multiplayer.player2Multiplayer.anim.GetCurrentAnimatorStateInfo (0).IsName ("pegaA") ||
			Player2Multiplayer.player2Multiplayer.anim.GetCurrentAnimatorStateInfo (0).IsName ("pegaB")) {
			cabeza.SetActive (false);
			sudor1.SetActive (false);
			Player2Multiplayer.player2Multiplayer.sudor2.SetActive (false);
			anim.Play ("golpe");
			sudor1.transform.position = new Vector3 (posicion.x, posicion.y, 0);
			sudor1.SetActive (true);
			daEnCabeza = false;
			if (MenuManager.menuManager.sonido) {
				golpe.Play ();
			}
			// Only the device whose participant id equals host adds the point and removes 3 life.
			if (Multiplayer1vs1.multiplayer1vs1._myParticipantId == Multiplayer1vs1.multiplayer1vs1.host) {
				Multiplayer1vs1.multiplayer1vs1.puntosP2++;
				Multiplayer1vs1.multiplayer1vs1.quitaVida1 (3);
			}
		}
	}

	public void muerto ()
	{
		anim.Play ("cae");
		// Thresholds run from lowest y upward. At y = -2.0 the first test fails and the second
		// passes, giving a 0.02 push; at y above -1.3 there is no push.
		if (posicion.y <= -2.1f) {
			contraCuerdas = true;
			muevete = 0.025f;
		} else if (posicion.y <= -1.9f) {
			contraCuerdas = true;
			muevete = 0.02f;
		} else if (posicion.y <= -1.6f) {
			contraCuerdas = true;
			muevete = 0.013f;
		} else if (posicion.y <= -1.3f) {
			contraCuerdas = true;
			muevete = 0.005f;
		} else {
			contraCuerdas = false;
		}
	}
}
