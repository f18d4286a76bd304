/*
 * Runs a computer-controlled boxer against the boxer in Player11P, reading that boxer's position,
 * animator state and death flag on every physics step. FixedUpdate moves the body and fists to
 * match the current animation (falling, the two punch states, being hit). Unless Player1Manager
 * reports pause or end, it then rolls random odds set by the enemy level to chase, sidestep, back
 * off or punch. Setting pegar asks for a punch, which Update turns into an animator trigger
 * through pega. Setting daEnCabeza reports a head hit, which Update settles in golpeado. muerto
 * starts the fall; near its end FixedUpdate freezes the body and sets the match as over.
 */
using UnityEngine;

public class Player21P : MonoBehaviour {

	/// <summary>
	/// Static handle to the first instance that runs Awake; later instances leave it unchanged.
	/// </summary>
	public static Player21P player21P;

	/// <summary>
	/// Copied from Player1Manager in Start and multiplied by Time.deltaTime for every AI
	/// MoveTowards step.
	/// </summary>
	public float fuerzaMovimiento;
	/// <summary>
	/// Health removed from this boxer per head hit, passed to quitaVida2 in golpeado.
	/// </summary>
	public float cantidadGolpe;
	/// <summary>
	/// Refreshed from the body at the start of each FixedUpdate; used for distance, punch side and
	/// fall depth.
	/// </summary>
	public Vector2 posicion;
	private Vector2 punio1Pos;
	private Vector2 punio2Pos;

	private Rigidbody2D body;
	private AudioSource golpe;

	public bool pegar;
	public bool daEnCabeza;

	public GameObject punio1;
	public GameObject punio2;
	public GameObject cabeza;
	public GameObject sudor2;

	public Animator anim;

	/// <summary>
	/// Set by muerto; while falling, the body slides down by muevete each physics step.
	/// </summary>
	private bool contraCuerdas;
	private float muevete;

	private float distancia;

	/// <summary>
	/// Random roll redrawn every unpaused step; only 1 allows a punch, and it is forced to 0 while
	/// the opponent is down.
	/// </summary>
	private int puedePegar;
	/// <summary>
	/// Only 1 starts a retreat; rerolled only while hazRandom is true, so a retreat keeps going
	/// once chosen.
	/// </summary>
	private int retrocede;
	/// <summary>
	/// 1 retreats up and to the right, 2 up and to the left.
	/// </summary>
	private int ladoRetroceso;
	private int mueveEnX;
	private bool puedeMoverEnX;
	private bool hazRandom;

	/// <summary>
	/// True chases the opponent when far; false leaves the retreat branch in control.
	/// </summary>
	private bool avanza;

	private void Awake()
	{
		if(player21P == null)
		{
			player21P = this;
		}

		anim = GetComponent<Animator>();
	}

	// Use this for initialization
	void Start () {
		body = GetComponent<Rigidbody2D>();
		golpe = GetComponent<AudioSource>();
		pegar = false;
		daEnCabeza = false;
		contraCuerdas = false;
		puedeMoverEnX = true;
		hazRandom = true;
		avanza = true;
		punio1.SetActive(true);
		punio2.SetActive(true);
		fuerzaMovimiento = Player1Manager.player1Manager.velocidadEnemigo;
		// Example: fuerzaJugador 40 gives 40 * 0.0375 + 3 = 4.5 health per hit.
		cantidadGolpe = (Player1Manager.player1Manager.fuerzaJugador * 0.0375f) + 3;
	}
	

	// Update is called once per frame
	void Update () {
		// Hit handling runs before a pending punch in the same frame.
		if(daEnCabeza)
		{
			golpeado();
		}

		if(pegar) {
			// Cleared first so one request sets the animator trigger only once.
			pegar = false;
			pega();
		}
	}

	private void FixedUpdate ()
	{

		// Cached before the branches below; the MoveTowards calls start from these cached values.
		posicion = new Vector2(body.transform.position.x, body.transform.position.y);
		punio1Pos = new Vector2(punio1.transform.position.x, punio1.transform.position.y);
		punio2Pos = new Vector2(punio2.transform.position.x, punio2.transform.position.y);

		distancia = Vector2.Distance(posicion, Player11P.player11P.posicion);

		if(anim.GetCurrentAnimatorStateInfo(0).IsName("cae")) 
		{
			if(contraCuerdas) {
				body.mass = 2;
				// With a max step of 0.3 and muevete at most 0.035, the target is always reached,
				// so the body drops exactly muevete per step.
				Vector2 sobreCuerdas = new Vector2(body.transform.position.x, body.transform.position.y - muevete);
				body.transform.position = Vector2.MoveTowards(posicion, sobreCuerdas, 0.3f);
			}

			// Near the end of the fall clip, the pose is frozen by rebinding and disabling the
			// animator, physics stops moving the body, and final halts the AI block below.
			if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.89f) {
				body.isKinematic = true;
				anim.Rebind();
				anim.enabled = false;
				Player1Manager.player1Manager.final = true;
			}
		}

		if(anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA")) 
		{
			pegando();

			// Despite the names, up is 0.017 lower: the fist dips during the first half of the
			// clip and rises during the second.
			Vector2 up = new Vector2(punio1.transform.position.x, punio1.transform.position.y - 0.017f);
			Vector2 down = new Vector2(punio1.transform.position.x, punio1.transform.position.y + 0.017f);

			if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.5f) 
			{
				punio1.transform.position = Vector2.MoveTowards(punio1Pos, up, 0.3f);

			}
			else
			{
				punio1.transform.position = Vector2.MoveTowards(punio1Pos, down, 0.3f);

			}
		}
		else if(anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB")) 
		{
			pegando();

			Vector2 up = new Vector2(punio2.transform.position.x, punio2.transform.position.y - 0.017f);
			Vector2 down = new Vector2(punio2.transform.position.x, punio2.transform.position.y + 0.017f);

			if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.5f) 
			{
				punio2.transform.position = Vector2.MoveTowards(punio2Pos, up, 0.3f);
			}
			else
			{
				punio2.transform.position = Vector2.MoveTowards(punio2Pos, down, 0.3f);
			}
		}

		else if(anim.GetCurrentAnimatorStateInfo(0).IsName("golpe")) 
		{
			// While stunned, the head is hidden and the body rises 0.05 per step. The colour ends
			// up red before 0.3 of the clip, white from 0.3 to 0.5, red from 0.5 to 0.8, and white
			// after.
			Vector2 up = new Vector2(body.transform.position.x, body.transform.position.y + 0.05f);
			cabeza.SetActive(false);
			body.transform.position = Vector2.MoveTowards(posicion, up, 0.5f);
			GetComponent<SpriteRenderer>().color = Color.red;

			if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.8f)
			{
				GetComponent<SpriteRenderer>().color = Color.white;
			}
			else if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.5f)
			{
				GetComponent<SpriteRenderer>().color = Color.red;
			}
			else if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.3f)
			{
				GetComponent<SpriteRenderer>().color = Color.white;
			}
		}
		else 
		{
			// Out of any special state, both fists snap back to the body centre.
			punio1.transform.position = posicion;
			punio2.transform.position = posicion;

			// The head stays hidden until the opponent's punch is at least 80% through, or until
			// the opponent is not punching.
			if(Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA") || Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB"))
			{
				if(Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.8f){
					cabeza.SetActive(true);
				}
			}
			else
			{
				cabeza.SetActive(true);
			}

		// Empty branch: during pause or after the end, no AI logic runs.
		if(Player1Manager.player1Manager.pausar || Player1Manager.player1Manager.final){}//No hagas nada
			else {		
		///////////
		//LÓGICA///
		///////////

		//Probabilidades de pegar y retroceder
		if(Player1Manager.player1Manager.nivelEnemigo == 0 || Player1Manager.player1Manager.nivelEnemigo == 1)
		{
			// Integer Random.Range excludes its maximum, so this is 1..10: a 1-in-10 punch chance
			// per step. Higher levels shrink the range, down to a certain punch at level 8. Levels
			// outside 0–8 keep the previous rolls.
			puedePegar = Random.Range(1, 11);

			if(hazRandom)
			{
				// 1..16, so a 1-in-16 retreat chance per reroll.
				retrocede = Random.Range(1, 17);
				ladoRetroceso = Random.Range(1, 3);
			}
		}

		if(Player1Manager.player1Manager.nivelEnemigo == 2)
		{
			puedePegar = Random.Range(1, 9);

			if(hazRandom)
			{
				retrocede = Random.Range(1, 15);
				ladoRetroceso = Random.Range(1, 3);
			}
		}

		if(Player1Manager.player1Manager.nivelEnemigo == 3)
		{
			puedePegar = Random.Range(1, 8);

			if(hazRandom)
			{
				retrocede = Random.Range(1, 13);
				ladoRetroceso = Random.Range(1, 3);
			}
		}

		if(Player1Manager.player1Manager.nivelEnemigo == 4)
		{
			puedePegar = Random.Range(1, 6);

			if(hazRandom)
			{
				retrocede = Random.Range(1, 11);
				ladoRetroceso = Random.Range(1, 3);
			}
		}

		if(Player1Manager.player1Manager.nivelEnemigo == 5)
		{
			puedePegar = Random.Range(1, 5);

			if(hazRandom)
			{
				retrocede = Random.Range(1, 9);
				ladoRetroceso = Random.Range(1, 3);
			}
		}

		if(Player1Manager.player1Manager.nivelEnemigo == 6)
		{
			puedePegar = Random.Range(1, 4);

			if(hazRandom)
			{
				retrocede = Random.Range(1, 7);
				ladoRetroceso = Random.Range(1, 3);
			}
		}

		if(Player1Manager.player1Manager.nivelEnemigo == 7)
		{
			puedePegar = Random.Range(1, 3);

			if(hazRandom)
			{
				retrocede = Random.Range(1, 6);
				ladoRetroceso = Random.Range(1, 3);
			}
		}

		if(Player1Manager.player1Manager.nivelEnemigo == 8)
		{
			puedePegar = 1;

			if(hazRandom)
			{
				retrocede = Random.Range(1, 5);
				ladoRetroceso = Random.Range(1, 3);
			}
		}

		// While the opponent is dead or falling, punching is cancelled and both fists are
		// disabled.
		if(Player11P.player11P.haMuerto || Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).IsName("cae"))
		{
			puedePegar = 0;
			pegar = false;
			punio1.SetActive(false);
			punio2.SetActive(false);
		}

		// When the opponent is higher on screen, this boxer heads toward (0, 2) instead of
		// chasing.
		if(Player11P.player11P.posicion.y > posicion.y) {
			transform.position = Vector2.MoveTowards(transform.position, (new Vector2 (0, 2)), fuerzaMovimiento*Time.deltaTime);
		}		
		else if(transform.position.y >= 1.93f && !Player11P.player11P.haMuerto)
		{
			avanza = true;
			hazRandom = false;
			retrocede = 0;
			transform.position = Vector2.MoveTowards(transform.position, Player11P.player11P.body.transform.position, fuerzaMovimiento*Time.deltaTime);

			if(distancia < 0.7f && puedePegar == 1)
			{
				// No new punch while this boxer is punching or stunned, or while the opponent is
				// stunned or falling.
				if(!anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA") && !anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB") && !anim.GetCurrentAnimatorStateInfo(0).IsName("golpe"))
				{
					if(!Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).IsName("golpe") && !Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).IsName("cae"))
					{
						pegar = true;
						// Hides both boxers' sweat sprites when a punch starts.
						Player11P.player11P.sudor1.SetActive(false);
						sudor2.SetActive(false);
						suena();
					}
				}
			}
		}
		else if (distancia > 0.7f)
		{
			if(avanza){
				transform.position = Vector2.MoveTowards(transform.position, Player11P.player11P.body.transform.position, fuerzaMovimiento*Time.deltaTime);
			}
			else{
				if(retrocede == 1){

					// The retreat lasts until the distance passes 1.45, then chasing and rerolls
					// resume.
					if(distancia > 1.45f)
					{
						hazRandom = true;
						avanza = true;
					}
					else
					{
						hazRandom = false;
						avanza = false;
					}

					if(ladoRetroceso == 1) {
						transform.position = Vector2.MoveTowards(transform.position, (new Vector2 (transform.position.x + 1, transform.position.y + 1.5f)), fuerzaMovimiento*Time.deltaTime);
					}
					else {
						transform.position = Vector2.MoveTowards(transform.position, (new Vector2 (transform.position.x - 1, transform.position.y + 1.5f)), fuerzaMovimiento*Time.deltaTime);
					}
				}
			}
		}
		else
		{			
			// Example: opponent x 1, self x 1.2 lies inside (1, 1.5), so the boxer moves toward x
			// 1.8. The next block mirrors this to x 0.2 on the left side.
			if(transform.position.x < Player11P.player11P.body.transform.position.x + 0.5f)
			{
				if(transform.position.x > Player11P.player11P.body.transform.position.x)
				{
					transform.position = Vector2.MoveTowards(transform.position, new Vector2 (Player11P.player11P.body.transform.position.x + 0.8f, Player11P.player11P.body.transform.position.y), fuerzaMovimiento*Time.deltaTime);
				}
			}

			if(transform.position.x < Player11P.player11P.body.transform.position.x)
			{
				if(transform.position.x > Player11P.player11P.body.transform.position.x - 0.5f)
				{
					transform.position = Vector2.MoveTowards(transform.position, new Vector2 (Player11P.player11P.body.transform.position.x - 0.8f, Player11P.player11P.body.transform.position.y), fuerzaMovimiento*Time.deltaTime);
				}
			}

			// With equal x neither block above fires, so this pushes the boxer to the right side.
			if(transform.position.x == Player11P.player11P.body.transform.position.x)
			{
				transform.position = Vector2.MoveTowards(transform.position, new Vector2 (Player11P.player11P.body.transform.position.x + 0.8f, Player11P.player11P.body.transform.position.y), fuerzaMovimiento*Time.deltaTime);
			}

			// Close-range retreat goes straight up instead of diagonally.
			if(retrocede == 1){
				if(distancia > 1.45f)
				{
					hazRandom = true;
					avanza = true;
				}
				else
				{
					hazRandom = false;
					avanza = false;
				}
				transform.position = Vector2.MoveTowards(transform.position, (new Vector2 (transform.position.x, transform.position.y + 1.5f)), fuerzaMovimiento*Time.deltaTime);
			}
			else {

				// Not retreating: chasing and rerolls are re-enabled, and a roll of 1 lands a
				// punch if both boxers are free.
				avanza = true;
				hazRandom = true;

				if(puedePegar == 1 && !Player11P.player11P.haMuerto)
				{
					if(!anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA") && !anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB") && !anim.GetCurrentAnimatorStateInfo(0).IsName("golpe"))
					{
						if(!Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).IsName("golpe") && !Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).IsName("cae"))
						{
							pegar = true;
							Player11P.player11P.sudor1.SetActive(false);
							sudor2.SetActive(false);
							suena();
						}
					}
				}
			}
		}
			}	// Mi else
		}
	}

	/// <summary>
	/// Plays Player1Manager's movement clip at the world origin, only when not paused and when
	/// sound is on in MenuManager.
	/// </summary>
	public void suena () {
		if(!Player1Manager.player1Manager.pausar)
		{
			if(MenuManager.menuManager.sonido)
			{
				AudioSource.PlayClipAtPoint(Player1Manager.player1Manager.movimientoAudio, new Vector3(0,0,0));
			}
		}
	}

	/// <summary>
	/// Uses pegaA (punio1) when the opponent is left of or level with this boxer, otherwise pegaB
	/// (punio2). sortingOrder 3 draws the boxer in front until pegando resets it to 2.
	/// </summary>
	public void pega () {
		if(Player11P.player11P.posicion.x <= posicion.x)
		{
			anim.SetTrigger("pegaA");
		}
		else
		{
			anim.SetTrigger("pegaB");
		}
		GetComponent<SpriteRenderer>().sortingOrder = 3;
	}

	/// <summary>
	/// Body dips 0.03 per step in the first half of the punch clip and rises 0.03 in the second;
	/// the draw order goes back to 2 from 80%.
	/// </summary>
	private void pegando() {
		Vector2 down = new Vector2(body.transform.position.x, body.transform.position.y - 0.03f);
		Vector2 up = new Vector2(body.transform.position.x, body.transform.position.y + 0.03f);

		if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.5f) 
		{
			body.transform.position = Vector2.MoveTowards(posicion, down, 0.3f);
		}
		else
		{
			body.transform.position = Vector2.MoveTowards(posicion, up, 0.3f);
		}

		if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.8f)
		{
			GetComponent<SpriteRenderer>().sortingOrder = 2;
		}
	}

	/// <summary>
	/// The hit counts only while the opponent is in a punch state. Otherwise daEnCabeza stays set
	/// and is retried every Update.
	/// </summary>
	private void golpeado() {
		if(Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA") || Player11P.player11P.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB"))
		{
			anim.Play("golpe");
			sudor2.transform.position = new Vector3 (posicion.x, posicion.y, 0);
			sudor2.SetActive(true);
			if(MenuManager.menuManager.sonido) {
				golpe.Play();
			}
			Player1Manager.player1Manager.puntosP1++;
			Player1Manager.player1Manager.quitaVida2(cantidadGolpe);
			daEnCabeza = false;
		}

	}

	/// <summary>
	/// The higher the boxer stands, the larger the slide: y ≥ 2.1 moves 0.035 per step, ≥ 1.9 moves
	/// 0.02, ≥ 1.6 moves 0.013, ≥ 1.3 moves 0.005. Below 1.3 there is no slide.
	/// </summary>
	public void muerto() {
		anim.Play("cae");

		if(posicion.y >= 2.1f) {
			contraCuerdas = true;
			muevete = 0.035f;
		}
		else if(posicion.y >= 1.9f) {
			contraCuerdas = true;
			muevete = 0.02f;
		}
		else if(posicion.y >= 1.6f) {
			contraCuerdas = true;
			muevete = 0.013f;
		}
		else if(posicion.y >= 1.3f) {
			contraCuerdas = true;
			muevete = 0.005f;
		}
		else {
			contraCuerdas = false;
		}
	}
}
