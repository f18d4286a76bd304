/*
 * Mirrors the remote opponent's boxer in a networked 1-vs-1 match. It registers as
 * PlayServicesController's update listener. UpdateReceived stores the other participant's latest
 * position, punch flag and message number. FixedUpdate applies that position only while idle and
 * only for a message number newer than the last one applied, with y negated. Punches, hits and
 * falls are animated as for the local boxer. Damage from hits is applied only on the host, while
 * the non-host rebuilds both health bars from the received score counts.
 */
using UnityEngine;

public class Player2Multiplayer : MonoBehaviour, MPUpdateListener {

	public static Player2Multiplayer player2Multiplayer;

	public float fuerzaMovimiento = 100f;
	public Vector2 posicion;
	private Vector2 punio1Pos;
	private Vector2 punio2Pos;
	private Vector2 movimiento;
	private Vector2 meMuevo;

	private Rigidbody2D body;
	private AudioSource golpe;

	public bool pegar;
	public bool daEnCabeza;

	public GameObject punio1;
	public GameObject punio2;
	public GameObject cabeza;
	public GameObject sudor2;

	public Animator anim;

	private bool contraCuerdas;
	private float muevete;

	/// <summary>
	/// Time.time of the last accepted remote update, set in Start and in UpdateReceived.
	/// </summary>
	public float _lastUpdateTime = 0;
	/// <summary>
	/// Score gaps computed in UpdateReceived on the non-host side.
	/// </summary>
	private int resta1;
	private int resta2;
	private int numMensaje;
	/// <summary>
	/// Highest message number applied so far; older or repeated messages do not move the body.
	/// </summary>
	private int _lastMessageNum = 0;

	private void Awake()
	{
		if(player2Multiplayer == null)
		{
			player2Multiplayer = this;
		}

		body = GetComponent<Rigidbody2D>();
		anim = GetComponent<Animator>();
	}

	// Use this for initialization
	void Start () {
		golpe = GetComponent<AudioSource>();
		pegar = false;
		daEnCabeza = false;
		contraCuerdas = false;
		resta1 = 0;
		resta2 = 0;
		_lastUpdateTime = Time.time;
		_lastMessageNum = 0;

		// Remote updates reach UpdateReceived only after this registration in Start.
		PlayServicesController.Instance.updateListener = this; 
	}
	

	// Update is called once per frame
	void Update () {
	}

	private void FixedUpdate () {
		// The flags are handled before the animation state is read in the same step.
		if(daEnCabeza)
		{
			golpeado();
		}

		if(pegar) {
			pegar = false;
			pega();
		}

		if(anim.GetCurrentAnimatorStateInfo(0).IsName("golpe")) 
		{

		}
		else if(anim.GetCurrentAnimatorStateInfo(0).IsName("cae")) 
		{
			
		}
		else if(anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA")) 
		{
			
		}
		else if(anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB")) 
		{
			
		}
		else {
			// Example: numMensaje 5 with _lastMessageNum 5 returns here. That also skips the
			// position refresh and fist handling below until a newer message arrives.
			if(numMensaje <= _lastMessageNum) 
			{
				return;
			}

			_lastMessageNum = numMensaje;

			// y is negated, so the remote coordinates are flipped vertically into this view.
			body.transform.position = new Vector2(meMuevo.x,-meMuevo.y);
		}

		posicion = new Vector2(body.transform.position.x, body.transform.position.y);
		punio1Pos = new Vector2(punio1.transform.position.x, punio1.transform.position.y);
		punio2Pos = new Vector2(punio2.transform.position.x, punio2.transform.position.y);

		if(anim.GetCurrentAnimatorStateInfo(0).IsName("cae")) 
		{
			if(contraCuerdas) {
				body.mass = 2;
				Vector2 sobreCuerdas = new Vector2(body.transform.position.x, body.transform.position.y - muevete);
				body.transform.position = Vector2.MoveTowards(posicion, sobreCuerdas, 0.3f);
			}

			if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.89f) {
				body.isKinematic = true;
				anim.Rebind();
				anim.enabled = false;
			}
		}

		if(anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA")) 
		{
			pegando();

			// Fist dips 0.016 in the first half of the clip and rises in the second; the same
			// pattern applies to punio2 below.
			Vector2 up = new Vector2(punio1.transform.position.x, punio1.transform.position.y - 0.016f);
			Vector2 down = new Vector2(punio1.transform.position.x, punio1.transform.position.y + 0.016f);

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

			Vector2 up = new Vector2(punio2.transform.position.x, punio2.transform.position.y - 0.016f);
			Vector2 down = new Vector2(punio2.transform.position.x, punio2.transform.position.y + 0.016f);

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
			// Stunned: the body rises 0.05 per step and the colour flashes red and white by clip
			// progress.
			Vector2 up = new Vector2(body.transform.position.x, body.transform.position.y + 0.05f);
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
			punio1.transform.position = posicion;
			punio2.transform.position = posicion;

			if(Player1Multiplayer.player1Multiplayer.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA") || Player1Multiplayer.player1Multiplayer.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB"))
			{
				// The head returns only after the opponent's punch is 90% done.
				if(Player1Multiplayer.player1Multiplayer.anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.9f){
					cabeza.SetActive(true);
				}
			}
			else
			{
				cabeza.SetActive(true);
			}
		}
	} // Funcion

	public void pega () {
		// Requests made while a punch is already playing are dropped.
		if(!anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA"))
		{
			if(!anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB"))
			{
			if(Player1Multiplayer.player1Multiplayer.posicion.x <= posicion.x)
			{
				anim.SetTrigger("pegaA");
			}
			else
			{
				anim.SetTrigger("pegaB");
			}
			GetComponent<SpriteRenderer>().sortingOrder = 3;
			}
		}
	}

	private void pegando() {
		Vector2 down = new Vector2(body.transform.position.x, body.transform.position.y - 0.026f);
		Vector2 up = new Vector2(body.transform.position.x, body.transform.position.y + 0.026f);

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
	/// Hit effects play on both sides, but the point and the fixed 3 damage are applied only when
	/// this participant is the host.
	/// </summary>
	private void golpeado() {
		if(Player1Multiplayer.player1Multiplayer.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaA") || Player1Multiplayer.player1Multiplayer.anim.GetCurrentAnimatorStateInfo(0).IsName("pegaB"))
		{
			cabeza.SetActive(false);
			Player1Multiplayer.player1Multiplayer.sudor1.SetActive(false);
			sudor2.SetActive(false);
			anim.Play("golpe");
			sudor2.transform.position = new Vector3 (posicion.x, posicion.y, 0);
			sudor2.SetActive(true);
			daEnCabeza = false;
			if(MenuManager.menuManager.sonido) {
				golpe.Play();
			}
			if(Multiplayer1vs1.multiplayer1vs1._myParticipantId == Multiplayer1vs1.multiplayer1vs1.host) {
				Multiplayer1vs1.multiplayer1vs1.puntosP1++;
				Multiplayer1vs1.multiplayer1vs1.quitaVida2(3);
			}
		}

	}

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

	/// <summary>
	/// Messages carrying this participant's own ID are ignored.
	/// </summary>
	public void UpdateReceived (string senderId, int messageNum, bool listo, Vector2 movimiento, bool pega, int puntosP1, int puntosP2, string nombre) {
		if(Multiplayer1vs1.multiplayer1vs1._myParticipantId != senderId) {
			meMuevo = movimiento;
			pegar = pega;
			_lastUpdateTime = Time.time;
			numMensaje = messageNum;

			// listo false means the opponent left: player one wins and the final texts are shown.
			if(!listo)
			{
				Multiplayer1vs1.multiplayer1vs1.ganadorP1 = true;
				Multiplayer1vs1.multiplayer1vs1.oponenteAbandona = true;
				Multiplayer1vs1.multiplayer1vs1.textosFinal();
			}

			// Stored puntosP1Recib carries a 2/4/6 offset by estrellasP1; it is removed before
			// comparing. Example: estrellasP1 1 with stored 7 gives 5. A new puntosP2 of 6 gives
			// resta1 1, which is below 6 and not 2, so quitaVida2(3) runs and 8 is stored.
			if(Multiplayer1vs1.multiplayer1vs1._myParticipantId != Multiplayer1vs1.multiplayer1vs1.host)
			{
				resta2 = puntosP1-Multiplayer1vs1.multiplayer1vs1.puntosP2Recib;

				if(Multiplayer1vs1.multiplayer1vs1.estrellasP1 == 1)
				{
					Multiplayer1vs1.multiplayer1vs1.puntosP1Recib -= 2;
				}
				if(Multiplayer1vs1.multiplayer1vs1.estrellasP1 == 2)
				{
					Multiplayer1vs1.multiplayer1vs1.puntosP1Recib -= 4;
				}
				if(Multiplayer1vs1.multiplayer1vs1.estrellasP1 == 3)
				{
					Multiplayer1vs1.multiplayer1vs1.puntosP1Recib -= 6;
				}
				resta1 = puntosP2-Multiplayer1vs1.multiplayer1vs1.puntosP1Recib;

				// A gap of exactly 2 does not remove health.
				if(Multiplayer1vs1.multiplayer1vs1.puntosP1Recib < puntosP2 && resta1 != 2)
				{
					Multiplayer1vs1.multiplayer1vs1.quitaVida2(3);
				}

				if(Multiplayer1vs1.multiplayer1vs1.puntosP2Recib < puntosP1 && resta2 != 2)
				{
					Multiplayer1vs1.multiplayer1vs1.quitaVida1(3);
				}

				Multiplayer1vs1.multiplayer1vs1.puntosP2Recib = puntosP1;
				///////
				if(Multiplayer1vs1.multiplayer1vs1.estrellasP1 == 1)
				{
					Multiplayer1vs1.multiplayer1vs1.puntosP1Recib = puntosP2 +2;
				}
				else if(Multiplayer1vs1.multiplayer1vs1.estrellasP1 == 2)
				{
					Multiplayer1vs1.multiplayer1vs1.puntosP1Recib = puntosP2 +4;
				}
				else if(Multiplayer1vs1.multiplayer1vs1.estrellasP1 == 3)
				{
					Multiplayer1vs1.multiplayer1vs1.puntosP1Recib = puntosP2 +6;
				}
				else
				{
					Multiplayer1vs1.multiplayer1vs1.puntosP1Recib = puntosP2;
				}
			}
		}
	}

} // Clase
