/*
 * Controls the second fighter in a local two-player match, with no networking. It reads the
 * Horizontal2 and Vertical2 axes and shares state through the Player1 and Jugadores2Manager
 * singletons. Update turns the pegar and daEnCabeza flags into punch or hit animations.
 * FixedUpdate moves the body and fists according to the playing Animator state. Its vertical
 * offsets run opposite to Player1Multiplayer's, and the end of its fall clip ends the match by
 * setting final.
 */
using UnityEngine;
using CnControls;

public class Player2 : MonoBehaviour
{

	/// <summary>
	/// Set in Awake to the first instance only; later instances never replace it.
	/// </summary>
	public static Player2 player2;
	public Vector2 posicion;
	public bool pegar;
	public bool daEnCabeza;
	public GameObject punio1;
	public GameObject punio2;
	public GameObject cabeza;
	public GameObject sudor2;

	public Animator anim;

	public float fuerzaMovimiento = 100;
	AudioSource golpe;

	private Vector2 punio1Pos;
	private Vector2 punio2Pos;

	Rigidbody2D body;

	bool contraCuerdas;
	float muevete;


	void Awake ()
	{
		if (player2 == null) {
			player2 = this;
		}
		anim = GetComponent<Animator> ();
	}
	// Use this for initialization
	void Start ()
	{
		body = GetComponent<Rigidbody2D> ();
		golpe = GetComponent<AudioSource> ();
		pegar = false;
		daEnCabeza = false;
		contraCuerdas = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The flags are handled once per frame. daEnCabeza stays set until Player1 is in a punch
		// state, because golpeado clears it only then.
		if (daEnCabeza) {
			golpeado ();			
		}
		if (pegar) {
			pegar = false;
			pega ();
		}
	}

	void FixedUpdate ()
	{
		Vector2 movimiento = new Vector2 (CnInputManager.GetAxis ("Horizontal2"), CnInputManager.GetAxis ("Vertical2")) *
		                     fuerzaMovimiento;		

		posicion = new Vector2 (body.transform.position.x, body.transform.position.y);
		punio1Pos = new Vector2 (punio1.transform.position.x, punio1.transform.position.y);
		punio2Pos = new Vector2 (punio2.transform.position.x, punio2.transform.position.y);

		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("cae")) {
			if (contraCuerdas) {
				body.mass = 2;
				// This fighter falls downward, by muevete per step, since MoveTowards' 0.3 limit
				// exceeds every muevete.
				Vector2 posAux = new Vector2 (body.transform.position.x, body.transform.position.y - muevete);
				body.transform.position = Vector2.MoveTowards (posicion, posAux, 0.3f);
			}


			// Past 89% of the fall clip the body freezes and the Animator is disabled. Setting
			// final also stops movement input in the idle branch.
			if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime > 0.89f) {
				body.isKinematic = true;
				anim.Rebind ();
				anim.enabled = false;
				Jugadores2Manager.jugadores2Manager.final = true;
			}
		}
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("pegaA")) {
			pegando ();
			// The fist dips 0.017 per step in the first half of the clip and rises 0.017 per step
			// in the second half.
			Vector2 pos1 = new Vector2 (punio1.transform.position.x, punio1.transform.position.y - 0.017f);
			Vector2 pos2 = new Vector2 (punio1.transform.position.x, punio1.transform.position.y + 0.017f);
			if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.5f) {
				punio1.transform.position = Vector2.MoveTowards (punio1Pos, pos1, 0.3f);
			} else {
				punio1.transform.position = Vector2.MoveTowards (punio1Pos, pos2, 0.3f);
			}

		} else if (anim.GetCurrentAnimatorStateInfo (0).IsName ("pegaB")) {
			pegando ();
			Vector2 pos1 = new Vector2 (punio2.transform.position.x, punio2.transform.position.y - 0.017f);	
			Vector2 pos2 = new Vector2 (punio2.transform.position.x, punio2.transform.position.y + 0.017f);
			if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.5f) {
				punio2.transform.position = Vector2.MoveTowards (punio2Pos, pos1, 0.3f);
			} else {
				punio2.transform.position = Vector2.MoveTowards (punio2Pos, pos2, 0.3f);
			}
		} else if (anim.GetCurrentAnimatorStateInfo (0).IsName ("golpe")) {
			// A hit pushes the body 0.05 up per step and keeps the head hidden. The sprite flashes
			// red, white from 0.3, red from 0.5 and white from 0.8.
			Vector2 pos = new Vector2 (body.transform.position.x, body.transform.position.y + 0.05f);
			cabeza.SetActive (false);
			body.transform.position = Vector2.MoveTowards (posicion, pos, 0.5f);
			GetComponent<SpriteRenderer> ().color = Color.red;
			if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime >= 0.8f) {
				GetComponent<SpriteRenderer> ().color = Color.white;
			} else if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime >= 0.5f) {
				GetComponent<SpriteRenderer> ().color = Color.red;
			} else if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime >= 0.3f) {
				GetComponent<SpriteRenderer> ().color = Color.white;
			}
		} else {
			punio1.transform.position = posicion;
			punio2.transform.position = posicion;
			// The head returns only once Player1's punch passes 0.8 normalized time, or at once if
			// Player1 is not punching.
			if (Player1.player1.anim.GetCurrentAnimatorStateInfo (0).IsName ("pegaA") ||
				Player1.player1.anim.GetCurrentAnimatorStateInfo (0).IsName ("pegaB")) {
				if (Player1.player1.anim.GetCurrentAnimatorStateInfo (0).normalizedTime >= 0.8f) {
					cabeza.SetActive (true);
				}
			} else {
				cabeza.SetActive (true);
			}


			if (!Jugadores2Manager.jugadores2Manager.pausar && !Jugadores2Manager.jugadores2Manager.final) {
				body.AddForce (movimiento);			
			}
		}
	}

	public void pega ()
	{
		// When Player1 is at or to the left of this fighter, pegaA plays; otherwise pegaB plays.
		// Sorting order 3 keeps the puncher on top until pegando lowers it to 2.
		if (Player1.player1.posicion.x <= posicion.x) {
			anim.SetTrigger ("pegaA");
		} else {
			anim.SetTrigger ("pegaB");
		}

		GetComponent<SpriteRenderer> ().sortingOrder = 3;
	}

	private void pegando ()
	{
		// The body dips 0.03 per step in the first half of the punch and rises 0.03 per step in
		// the second half.
		Vector2 pos1 = new Vector2 (body.transform.position.x, body.transform.position.y - 0.03f);
		Vector2 pos2 = new Vector2 (body.transform.position.x, body.transform.position.y + 0.03f);
		if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime < 0.5f) {
			body.transform.position = Vector2.MoveTowards (posicion, pos1, 0.3f);
		} else {
			body.transform.position = Vector2.MoveTowards (posicion, pos2, 0.3f);
		}
		if (anim.GetCurrentAnimatorStateInfo (0).normalizedTime >= 0.8f) {
			GetComponent<SpriteRenderer> ().sortingOrder = 2; 
		
		}
	}

	private void golpeado ()
	{
		if (Player1.player1.anim.GetCurrentAnimatorStateInfo (0).IsName ("pegaA") ||
			Player1.player1.anim.GetCurrentAnimatorStateInfo (0).IsName ("pegaB")) {
			anim.Play ("golpe");
			sudor2.transform.position = new Vector3 (posicion.x, posicion.y, 0);
			sudor2.SetActive (true);
			if (MenuManager.menuManager.sonido) {
				golpe.Play ();
			}
			// The point and the 3 life are applied directly on every hit, since only one device
			// runs the match.
			Jugadores2Manager.jugadores2Manager.puntosP1++;
			Jugadores2Manager.jugadores2Manager.quitaVida2 (3);
			daEnCabeza = false;
		}
	}

	public void muerto ()
	{
		anim.Play ("cae");
		// Thresholds run from highest y downward. At y = 1.7 the first two tests fail and the
		// third gives 0.013; below 1.3 there is no push.
		if (posicion.y >= 2.1f) {
			contraCuerdas = true;
			muevete = 0.035f;
		} else if (posicion.y >= 1.9f) {
			contraCuerdas = true;
			muevete = 0.02f;
		} else if (posicion.y >= 1.6f) {
			contraCuerdas = true;
			muevete = 0.013f;
		} else if (posicion.y >= 1.3f) {
			contraCuerdas = true;
			muevete = 0.005f;
		} else {
			contraCuerdas = false;
		}
	}
}
