using UnityEngine;
using CnControls;

/// <summary>
/// Same boxer logic as Player1 but paired with Player21P and Player1Manager. Speed and damage come
/// from manager settings.
/// </summary>
public class Player11P : MonoBehaviour {

	//---variables publicas---
	public static Player11P player11P;
	public float fuerzaMovimiento, cantidadGolpe;
	public Vector2 posicion;

	public bool pegar, daEnCabeza, haMuerto;
	public GameObject punio1, punio2, cabeza, sudor1;
	public Animator anim;
	public Rigidbody2D body;

	//---variables privadas---
	AudioSource golpe;
	Vector2 punio1Pos, punio2Pos;
	bool contraCuerdas;
	float muevete;


	//---set, start y update---

	void Awake () {
		// Only the first instance registers as the static reference, which Player21P uses to read
		// anim and posicion.
		if (player11P == null) {
			player11P = this;
		}
		anim = GetComponent <Animator>();
	}

	void Start () {
		body = GetComponent<Rigidbody2D> ();
		golpe = GetComponent <AudioSource>();

		pegar = false;
		daEnCabeza = false;
		contraCuerdas = false;
		haMuerto = false;

		//comportamiento del personaje al inciar la partida
		fuerzaMovimiento = Player1Manager.player1Manager.velocidadJugador + 100;
		// Damage per hit taken. A fuerzaEnemigo of 80 gives 80 * 0.0375 + 3 = 6.
		cantidadGolpe = (Player1Manager.player1Manager.fuerzaEnemigo * 0.0375f) + 3;

		//si el personaje es satoru o santa claus que pegue por debajo de los otros sprites
		if (Player1Manager.player1Manager.imagenPlayer1 == "SATORU" || Player1Manager.player1Manager.imagenPlayer1 == "SANTA"){
			GetComponent <SpriteRenderer>().sortingOrder = 1;
		}

	}

	void Update () {
		//el personaje me pega a mi
		if (daEnCabeza){
			// The flag stays set until the rival is actually in a punch state, so the hit is
			// retried each frame.
			golpeado ();
		}
		//puede pegar
		if (pegar){
			// Reset before pega so a single request triggers one punch.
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
		// Fists are sampled before any branch moves them this step.
		punio1Pos = new Vector2 (punio1.transform.position.x, punio1.transform.position.y);
		punio2Pos = new Vector2 (punio2.transform.position.x, punio2.transform.position.y);

		//cae
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("cae")) {
			if (contraCuerdas){
				// While it falls onto the ropes, the body is nudged up by muevete each physics
				// step.
				body.mass = 2;
				Vector2 arriba = new Vector2 (body.transform.position.x, body.transform.position.y + muevete);
				body.transform.position = Vector2.MoveTowards(posicion, arriba, 0.3f);
			}
			//si termina la animacion se desactiva el animator y los controles del jugador
			if (anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.89f){
				// After 0.89 of the fall, the body stops simulating, the animator is reset and
				// disabled, and final blocks further movement.
				body.isKinematic = true;
				anim.Rebind ();
				anim.enabled = false;
				Player1Manager.player1Manager.final = true;
			}
		}

		//punio1
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA")){
			pegando ();
			// The fist rises 0.017 per step until halfway through the punch, then sinks back.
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
			// The head stays off during the hit animation so one punch counts once.
			cabeza.SetActive (false);
			body.transform.position = Vector2.MoveTowards (posicion, down, 0.5f);
			//parpadeo rojo cuado le han pegado
			GetComponent<SpriteRenderer>().color = Color.red;
			// Flashing goes red from 0 to 0.3, white from 0.3 to 0.5, red from 0.5 to 0.8, then
			// white.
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
			punio2.transform.position = posicion;
			//la cabeza se hace activa y puede recibir golpes
			if (Player21P.player21P.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA") || Player21P.player21P.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB")) {
				//esta desactiva cuando el otro jugador ha pegado pero no ha llegado a el
				if (Player21P.player21P.anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.8f){
					// During a rival punch, the head returns only from 0.8 onward, so late frames
					// of the punch don't hit.
					cabeza.SetActive (true);
				}	
			} else {
				cabeza.SetActive (true);
			}
			//movimiento si no estoy pegando.
			if (!Player1Manager.player1Manager.pausar && !Player1Manager.player1Manager.final) {
				// Joystick force only applies in the idle branch and while the match is neither
				// paused nor finished.
				body.AddForce (vectorAc);
			}
		}
	}

	//---metodos---

	public void pega(){
		//si me encuentro por debajo del rival hago el golpe hacia arriba
		if (Player21P.player21P.posicion.x >= posicion.x){
			// Only the x comparison decides the direction: the rival at an equal or greater x
			// gives pegaB.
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
	/// Moves the body 0.03 up, then down, over the punch, and restores the base sorting order from
	/// 0.8 onward.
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
			if (Player1Manager.player1Manager.imagenPlayer1 == "SATORU" || Player1Manager.player1Manager.imagenPlayer1 == "SANTA"){
				GetComponent <SpriteRenderer>().sortingOrder = 1;
			} else{
				GetComponent <SpriteRenderer>().sortingOrder = 2;
			}
		}
	}

	void golpeado(){
		//si el otro jugador esta pegando puedo ser golpeado
		if (Player21P.player21P.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA") || Player21P.player21P.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB")) {
			//pierde vida y hace que me golpee
			anim.Play ("golpe");
			sudor1.transform.position = new Vector3 (posicion.x, posicion.y, 0);
			sudor1.SetActive (true);
			if (MenuManager.menuManager.sonido){
				golpe.Play ();
			}
			// The rival gains a point, and life drops by the cantidadGolpe computed in Start.
			Player1Manager.player1Manager.puntosP2 = Player1Manager.player1Manager.puntosP2 + 1;
			Player1Manager.player1Manager.quitaVida1 (cantidadGolpe);
			daEnCabeza = false;
		}
	}

	//metodo llamado cuando la vida del personaje es 0, cae, correccion del animator
	public void muerto(){
		// Set before the fall starts, so other code can read the death even before final is
		// raised.
		haMuerto = true;
		anim.Play ("cae");
		// The lower the boxer sits, the stronger the lift per step. For example, y = -1.5 gives
		// 0.005, and above -1.3 there is no lift.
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
