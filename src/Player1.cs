using UnityEngine;
using CnControls;

/// <summary>
/// Boxer for one side of a two-player match. Reads the shared joystick, throws punches when pegar
/// is set by other code, and takes hits when daEnCabeza is set while the rival's punch animation is
/// playing.
/// </summary>
public class Player1 : MonoBehaviour {

	//---variables publicas---
	public static Player1 player1;
	public Vector2 posicion;
	public float fuerzaMovimiento = 100f;

	public bool pegar, daEnCabeza;
	public GameObject punio1, punio2, cabeza, sudor1;
	public Animator anim;

	//---variables privadas---
	AudioSource golpe;
	Vector2 punio1Pos, punio2Pos;
	Rigidbody2D body;
	bool contraCuerdas;
	float muevete;


	//---set, start y update---

	void Awake () {
		// The first instance becomes the static reference and later ones leave it unchanged, so
		// Player2 reads this object's anim and posicion through it.
		if (player1 == null) {
			player1 = this;
		}
		anim = GetComponent <Animator>();
	}

	/// <summary>
	/// The sorting order set here is the base one that pegando restores once a punch's arm has been
	/// pulled back.
	/// </summary>
	void Start () {
		body = GetComponent<Rigidbody2D> ();
		golpe = GetComponent <AudioSource>();

		pegar = false;
		daEnCabeza = false;
		contraCuerdas = false;

		//si el personaje es satoru o santa claus que pegue por debajo de los otros sprites
		if (Jugadores2Manager.jugadores2Manager.imagenPlayer1 == "SATORU" || Jugadores2Manager.jugadores2Manager.imagenPlayer1 == "SANTA"){
			GetComponent <SpriteRenderer>().sortingOrder = 1;
		}
	}

	void Update () {
		//el personaje me pega a mi
		if (daEnCabeza){
			// golpeado clears daEnCabeza only when the rival is punching, so the flag stays set
			// and is retried every frame until then.
			golpeado ();
		}
		//puede pegar
		if (pegar){
			// Cleared before pega runs so one request fires exactly one trigger.
			pegar = false;
			pega ();
		}
	}


	//---actualizaciones turno de la cpu---

	void FixedUpdate () {
		//movimiento del accelerometro
		Vector2 vectorAc = new Vector2 (CnInputManager.GetAxis ("Horizontal"), CnInputManager.GetAxis ("Vertical")) * fuerzaMovimiento;
		//posicion del personaje
		posicion = new Vector2 (body.transform.position.x, body.transform.position.y);
		// Fist positions are sampled before any branch moves them, so MoveTowards starts from this
		// frame's position.
		punio1Pos = new Vector2 (punio1.transform.position.x, punio1.transform.position.y);
		punio2Pos = new Vector2 (punio2.transform.position.x, punio2.transform.position.y);

		//cae
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("cae")) {
			if (contraCuerdas){
				// While it falls against the ropes, the body is lifted by muevete per physics
				// step, and MoveTowards caps that at 0.3 units.
				body.mass = 2;
				Vector2 arriba = new Vector2 (body.transform.position.x, body.transform.position.y + muevete);
				body.transform.position = Vector2.MoveTowards(posicion, arriba, 0.3f);
			}
			//si termina la animacion se desactiva el animator y los controles del jugador
			if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.89f){
				// Past 0.89 of the fall, physics and animation are frozen and final is raised,
				// which also stops joystick forces below.
				body.isKinematic = true;
				anim.Rebind ();
				anim.enabled = false;
				Jugadores2Manager.jugadores2Manager.final = true;
			}
		}

		//punio1
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA")){
			pegando ();
			// The fist rises 0.017 per step for the first half of the punch and drops by the same
			// amount in the second half, so it ends near where it started.
			Vector2 up1 = new Vector2 (punio1.transform.position.x, punio1.transform.position.y + 0.017f);
			Vector2 down1 = new Vector2 (punio1.transform.position.x, punio1.transform.position.y - 0.017f);
			if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.5f){
				punio1.transform.position = Vector2.MoveTowards (punio1Pos, up1, 0.3f);
			} else {
				punio1.transform.position = Vector2.MoveTowards (punio1Pos, down1, 0.3f);
			}
		}

		//punio2
		else if (anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB")){
			pegando ();
			Vector2 up2 = new Vector2 (punio2.transform.position.x, punio2.transform.position.y + 0.017f);
			Vector2 down2 = new Vector2 (punio2.transform.position.x, punio2.transform.position.y - 0.017f);
			if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.5f){
				punio2.transform.position = Vector2.MoveTowards (punio2Pos, up2, 0.3f);
			} else {
				punio2.transform.position = Vector2.MoveTowards (punio2Pos, down2, 0.3f);
			}
		}

		//golpeado
		else if (anim.GetCurrentAnimatorStateInfo(0).IsName("golpe")){
			Vector2 down = new Vector2 (body.transform.position.x, body.transform.position.y - 0.05f);
			// The head is off during the hit animation so the same punch can't register twice.
			cabeza.SetActive (false);
			body.transform.position = Vector2.MoveTowards (posicion, down, 0.5f);
			//parpadeo rojo cuado le han pegado
			GetComponent<SpriteRenderer>().color = Color.red;
			// Red from 0 to 0.3, white from 0.3 to 0.5, red from 0.5 to 0.8, then white again. The
			// first assignment covers the opening stretch.
			if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.8f){
				GetComponent<SpriteRenderer>().color = Color.white;
			} else if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.5f){
				GetComponent<SpriteRenderer>().color = Color.red;
			} else if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.3f){
				GetComponent<SpriteRenderer>().color = Color.white;
			}
		}

		else {
			//la posicion de los puños es igual a la del personaje
			punio1.transform.position = posicion;
			// Outside a punch the fists are snapped back onto the body.
			punio2.transform.position = posicion;
			//la cabeza se hace activa y puede recibir golpes
			if (Player2.player2.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA") || Player2.player2.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB")) {
				//esta desactiva cuando el otro jugador ha pegado pero no ha llegado a el
				if (Player2.player2.anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.8f){
					// While the rival punches, the head is only re-enabled near the end of the
					// punch (0.8 or later), so the tail of a punch can't land a hit.
					cabeza.SetActive (true);
				}	
			} else {
				cabeza.SetActive (true);
			}
			//movimiento si no estoy pegando.
			if (!Jugadores2Manager.jugadores2Manager.pausar && !Jugadores2Manager.jugadores2Manager.final) {
				// Joystick force only applies when not punching, not hit, not paused and the match
				// is not over.
				body.AddForce (vectorAc);
			}
		}
	}

	//---metodos---

	public void pega(){
		//si me encuentro por debajo del rival hago el golpe hacia arriba
		if (Player2.player2.posicion.x >= posicion.x){
			// The choice depends only on the rival's x position: an x equal to or greater than
			// ours gives pegaB.
			anim.SetTrigger ("pegaB");
		}
		//si no lo realizo hacia abajo
		else {
			anim.SetTrigger ("pegaA");
		}
		//modifico el sorting layer dependiendo de donde vaya a pegar
		GetComponent <SpriteRenderer>().sortingOrder = 3;
	}

	/// <summary>
	/// Bobs the whole body up 0.03 per step, then down, mirroring the fist motion.
	/// </summary>
	void pegando(){
		//todos los giros y extensiones de brazo del personaje para realizar un golpe
		Vector2 up = new Vector2 (body.transform.position.x, body.transform.position.y + 0.03f);
		Vector2 down = new Vector2 (body.transform.position.x, body.transform.position.y - 0.03f);
		if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.5f){
			body.transform.position = Vector2.MoveTowards (posicion, up, 0.3f);
		} else {
			body.transform.position = Vector2.MoveTowards (posicion, down, 0.3f);
		}
		//si he recogido el brazo el sorting layer vuelve a ser la base
		if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.8f){
			// Same base-order rule as Start: 1 for these two sprites, 2 for the others.
			if (Jugadores2Manager.jugadores2Manager.imagenPlayer1 == "SATORU" || Jugadores2Manager.jugadores2Manager.imagenPlayer1 == "SANTA"){
				GetComponent <SpriteRenderer>().sortingOrder = 1;
			} else{
				GetComponent <SpriteRenderer>().sortingOrder = 2;
			}
		}
	}

	void golpeado(){
		//si el jugador esta pegando puedo ser golpeado
		if (Player2.player2.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA") || Player2.player2.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB")) {
			//pierde vida y hace que me golpee
			anim.Play ("golpe");
			sudor1.transform.position = new Vector3 (posicion.x, posicion.y, 0);
			sudor1.SetActive (true);
			if (MenuManager.menuManager.sonido){
				golpe.Play ();
			}
			// Each landed hit gives the rival a point and takes 3 life from this boxer.
			Jugadores2Manager.jugadores2Manager.puntosP2 = Jugadores2Manager.jugadores2Manager.puntosP2 + 1;
			Jugadores2Manager.jugadores2Manager.quitaVida1 (3);
			daEnCabeza = false;
		}
	}

	//metodo llamado cuando la vida del personaje es 0, cae, correccion del animator
	public void muerto(){
		// Lower positions get a larger upward push while falling. For example, y = -2.0 gives
		// muevete 0.02, and anything above -1.3 gets no push.
		anim.Play ("cae");
		if (posicion.y <= -2.1f){
			contraCuerdas = true;
			muevete = 0.025f;
		} else if (posicion.y <= -1.9f){
			contraCuerdas = true;
			muevete = 0.02f;
		} else if (posicion.y <= -1.6f){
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
