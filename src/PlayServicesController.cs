/*
 * Wraps Google Play Games and AdMob behind one lazily created shared instance: it signs the user
 * in, reports leaderboard scores, achievements and event counts, loads and shows two interstitial
 * ads, and runs a two-player real-time match. StartMatchMaking registers the instance itself as
 * the room listener, so the room callbacks below set the public flags conectadoRoom,
 * oponenteConectado and hemosSalido that game code can poll. Updates travel as a 24-byte header
 * followed by an ASCII name. The two send methods build them and OnRealTimeMessageReceived parses
 * them, handing the fields to updateListener.
 */
using System.Collections.Generic;
using System;
using System.Text;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using GoogleMobileAds.Api;
using GoogleMobileAds;

public class PlayServicesController : RealTimeMultiplayerListener {
	
	/// <summary>
	/// Receives each parsed update; when null, incoming updates are parsed and then dropped.
	/// </summary>
	public MPUpdateListener updateListener;
	
	/// <summary>
	/// One opponent as both minimum and maximum makes every quick game exactly two players.
	/// </summary>
	private uint minimumOpponents = 1;
	private uint maximumOpponents = 1;
	private uint gameVariation = 0;
	
	public bool conectadoRoom;
	public bool oponenteConectado;
	public bool hemosSalido;
	public bool veVideo;
	
	/// <summary>
	/// Written as byte 0 of every outgoing update.
	/// </summary>
	private byte _protocolVersion = (byte)1;
	/// <summary>
	/// Only the initial capacity of _updateMessage; the real message length is 24 bytes plus the
	/// ASCII length of the name.
	/// </summary>
	private int _updateMessageLength = 42;
	/// <summary>
	/// Counter stamped into each update. It is reset to 0 on room connection and incremented before
	/// sending, so the first update in a room carries 1.
	/// </summary>
	private int _myMessageNum = 0;
	/// <summary>
	/// Reusable buffer shared by both send methods; each call clears it before writing.
	/// </summary>
	private List<byte> _updateMessage;
	
	
	/// <summary>
	/// Private so Instance is the only way to create the object; the first access to Instance
	/// activates the Play Games platform with debug logging on.
	/// </summary>
	private PlayServicesController() {
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
		_updateMessage = new List<byte>(_updateMessageLength);
		
		this.conectadoRoom = false;
		this.oponenteConectado = false;
		this.hemosSalido = false;
	}
	
	private static PlayServicesController _instance = null;
	
	public static PlayServicesController Instance {
		
		get {
			if(_instance == null) {
				_instance = new PlayServicesController();
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Sends one ping with a 32-byte zero payload and a one-second timeout. Any exception, such as
	/// having no usable network, is reported as false rather than thrown.
	/// </summary>
	public bool HayInternet() {
		try {
			using System.Net.NetworkInformation.Ping myPing = new System.Net.NetworkInformation.Ping();
			String host = "google.com";
			byte[] buffer = new byte[32];
			int timeout = 1000;
			PingOptions pingOptions = new PingOptions();
			PingReply reply = myPing.Send(host, timeout, buffer, pingOptions);
			if(reply.Status == IPStatus.Success)
				return true;
			else
				return false;
		} catch (Exception) {
			return false;
		} finally{
		}
	}
	
	
	/// <summary>
	/// Does nothing when already signed in. The callback ignores the result, so callers learn the
	/// outcome only by checking EstaLogeado afterwards.
	/// </summary>
	public void LogeaEnPlayServices() {
		if (!PlayGamesPlatform.Instance.localUser.authenticated) {
			// Sign in with Google Play Games
			PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => {
				if (success) {
					// Sign in succeeded
				} else {
					// Sign in failed
				}
			});
		}
		else{
		}
	}
	
	/// <summary>
	/// Same check as LogeaEnPlayServices, but passes true as the second argument to Authenticate,
	/// the Play Games silent sign-in flag.
	/// </summary>
	public void LogeaEnPlayServicesSilencio() {
		if (!PlayGamesPlatform.Instance.localUser.authenticated) {
			PlayGamesPlatform.Instance.Authenticate((bool success) => {
				if (success) {
				} else {
				}
			}, true);
		}
		else{
		}
	}
	
	public void SignOut(){
		PlayGamesPlatform.Instance.SignOut ();
	}
	
	public bool EstaLogeado(){
		return PlayGamesPlatform.Instance.localUser.authenticated;
	}
	
	public void ranking() {
		//Muestra la UI de la clasificación
		PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_RANKING_ID");
	}
	
	/// <summary>
	/// Submits to the same leaderboard that ranking displays; the callback ignores whether the
	/// report succeeded.
	/// </summary>
	public void enviaRanking(int puntos){
		Social.ReportScore(puntos, "LEADERBOARD_RANKING_ID", success => { return; });	
	}
	
	/// <summary>
	/// Each counter is matched only against exact thresholds, so an achievement is reported only on
	/// the call where the counter equals its value: luchas 10 reports the ten-fights achievement,
	/// while 11 reports nothing. The three switches are independent, so one call can report up to
	/// three achievements, and 100.0f marks each one fully complete.
	/// </summary>
	public void logros(int luchas, int pts, int ganado){
		//LUCHAS
		switch(luchas){
		case 1:
			Social.ReportProgress("ACHIEVEMENT_1_FIGHT_ID", 100.0f, success => { return; });
			break;
		case 10:
			Social.ReportProgress("ACHIEVEMENT_10_FIGHTS_ID", 100.0f, success => { return; });
			break;
		case 25:
			Social.ReportProgress("ACHIEVEMENT_25_FIGHTS_ID", 100.0f, success => { return; });
			break;
		case 50:
			Social.ReportProgress("ACHIEVEMENT_50_FIGHTS_ID", 100.0f, success => { return; });
			break;
		case 75:
			Social.ReportProgress("ACHIEVEMENT_75_FIGHTS_ID", 100.0f, success => { return; });
			break;
		case 100:
			Social.ReportProgress("ACHIEVEMENT_100_FIGHTS_ID", 100.0f, success => { return; });
			break;
		case 150:
			Social.ReportProgress("ACHIEVEMENT_150_FIGHTS_ID", 100.0f, success => { return; });
			break;
		case 300:
			Social.ReportProgress("ACHIEVEMENT_300_FIGHTS_ID", 100.0f, success => { return; });
			break;
		case 500:
			Social.ReportProgress("ACHIEVEMENT_500_FIGHTS_ID", 100.0f, success => { return; });
			break;
		case 750:
			Social.ReportProgress("ACHIEVEMENT_750_FIGHTS_ID", 100.0f, success => { return; });
			break;
		case 1000:
			Social.ReportProgress("ACHIEVEMENT_1000_FIGHTS_ID", 100.0f, success => { return; });
			break;
		}		
		
		//PUNTOS
		switch(pts){
		case 200:
			Social.ReportProgress("ACHIEVEMENT_200_POINTS_ID", 100.0f, success => { return; });
			break;
		case 500:
			Social.ReportProgress("ACHIEVEMENT_500_POINTS_ID", 100.0f, success => { return; });
			break;
		case 1000:
			Social.ReportProgress("ACHIEVEMENT_1000_POINTS_ID", 100.0f, success => { return; });
			break;
		case 1500:
			Social.ReportProgress("ACHIEVEMENT_1500_POINTS_ID", 100.0f, success => { return; });
			break;
		case 2000:
			Social.ReportProgress("ACHIEVEMENT_2000_POINTS_ID", 100.0f, success => { return; });
			break;
		case 3000:
			Social.ReportProgress("ACHIEVEMENT_3000_POINTS_ID", 100.0f, success => { return; });
			break;
		case 5000:
			Social.ReportProgress("ACHIEVEMENT_5000_POINTS_ID", 100.0f, success => { return; });
			break;
		case 10000:
			Social.ReportProgress("ACHIEVEMENT_10000_POINTS_ID", 100.0f, success => { return; });
			break;
		}
		
		//GANANDO
		switch(ganado){
		case 5:
			Social.ReportProgress("ACHIEVEMENT_5_FIGHTS_STREAK_ID", 100.0f, success => { return; });
			break;
		case 10:
			Social.ReportProgress("ACHIEVEMENT_10_FIGHTS_STREAK_ID", 100.0f, success => { return; });
			break;
		case 50:
			Social.ReportProgress("ACHIEVEMENT_50_FIGHTS_STREAK_ID", 100.0f, success => { return; });
			break;
		case 100:
			Social.ReportProgress("ACHIEVEMENT_100_FIGHTS_STREAK_ID", 100.0f, success => { return; });
			break;
		case 150:
			Social.ReportProgress("ACHIEVEMENT_150_FIGHTS_STREAK_ID", 100.0f, success => { return; });
			break;
		}
	}
	
	/// <summary>
	/// Each of these four methods adds 1 to its own Play Games event counter.
	/// </summary>
	public void compBoxBoxeadores(){
		PlayGamesPlatform.Instance.Events.IncrementEvent(
			"EVENT_COMP_BOXEO_FANTASMA_ID", 1);
	}
	
	public void compRingBoxeadores(){
		PlayGamesPlatform.Instance.Events.IncrementEvent(
			"EVENT_COMP_RING_FANTASMA_ID", 1);
	}
	
	public void compBox2P(){
		PlayGamesPlatform.Instance.Events.IncrementEvent(
			"EVENT_COMP_BOXEO_2_JUGADORES_ID", 1);
	}
	
	public void compRing2P(){
		PlayGamesPlatform.Instance.Events.IncrementEvent(
			"EVENT_COMP_RING_2_JUGADORES_ID", 1);
	}
	
	//*****************ADMOB***********************//
	
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	private GoogleMobileAds.Api.InterstitialAd video;
	
	/// <summary>
	/// Replaces interstitial with a fresh ad and starts loading it. muestraPubli and destruyePubli
	/// read this field, so this method must run before them.
	/// </summary>
	public void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		
		// Initialize an InterstitialAd.
		this.interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		this.interstitial.LoadAd(request);
	}
	
	public void muestraPubli()
	{
		// If loading has not finished, returns without showing and without scheduling a later
		// show.
		if (this.interstitial.IsLoaded())
			this.interstitial.Show();
	}
	
	public void destruyePubli()
	{
		this.interstitial.Destroy();
	}
	
	/// <summary>
	/// Unlike the interstitial, the video ad gets event handlers: a failed load retries through
	/// HandleAdFailedToLoad, and closing the ad sets veVideo.
	/// </summary>
	public void RequestVideo()
	{
		string adUnitId = "YOUR_VIDEO_AD_UNIT_ID";
		
		// Initialize an InterstitialAd.
		this.video = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
		
		this.video.AdFailedToLoad += HandleAdFailedToLoad;
		this.video.AdClosing += HandleAdClosing;
		this.video.AdClosed += HandleAdClosed;

		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		this.video.LoadAd(request);
	}

	/// <summary>
	/// Each load failure destroys the ad object and replaces video with a new one, with its own
	/// handlers, and requests again.
	/// </summary>
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		this.video.Destroy();
		RequestVideo ();
	}
	
	public void HandleAdClosing(object sender, EventArgs args)
	{
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		// Nothing in this class sets the flag back to false, so the caller must reset it before
		// the next video.
		this.veVideo = true;
	}

	public void muestraVideo()
	{
		if (this.video.IsLoaded())
			this.video.Show();
	}
	
	/// <summary>
	/// Reads video, so RequestVideo must have run before this is called.
	/// </summary>
	public bool videoListo()
	{
		return this.video.IsLoaded ();
	}
	
	public void destruyeVideo()
	{
		this.video.Destroy();
	}
	
	
	//COSAS DE MULTIJUGADOR
	
	public void StartMatchMaking() {  
		// Passes this as the listener, so the room and message callbacks below arrive on this
		// instance.
		PlayGamesPlatform.Instance.RealTime.CreateQuickGame(minimumOpponents, 
		                                                    maximumOpponents, gameVariation,
		                                                    this);  
	}
	
	public void OnRoomSetupProgress(float percent) {
	}
	
	public void OnRoomConnected(bool success) {
		// Resetting here makes update numbering start over in each new room.
		_myMessageNum = 0;
		if(success) {
			conectadoRoom = true;
		}
		else {
			conectadoRoom = false;
		}
	}
	
	public void OnLeftRoom() {
		hemosSalido = true;
	}
	
	public void OnParticipantLeft(GooglePlayGames.BasicApi.Multiplayer.Participant participant) {
	}
	
	/// <summary>
	/// Set on any peer connection; nothing in this class clears it.
	/// </summary>
	public void OnPeersConnected(string[] participantIds) {
		oponenteConectado = true;
	}
	
	public void OnPeersDisconnected(string[] participantIds) {
	}
	
	public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data) {
		// Shorter data cannot hold the version and type bytes, so it is ignored.
		if(data == null || data.Length < 2) {
			return;
		}
		byte messageVersion = (byte)data[0];
		char messageType = (char)data[1];
		if(messageType == 'U') {
			// An update needs the full 24-byte header. Byte 0 holds the version and byte 1 the
			// type, bytes 2-5 the message number and byte 6 listo. Bytes 7-10 and 11-14 hold
			// movement x and y as floats, byte 15 pegar, and bytes 16-19 and 20-23 the two scores.
			// The name follows.
			if(data.Length < 24) {
				return;
			}
			int messageNum = BitConverter.ToInt32(data, 2);
			bool listo = BitConverter.ToBoolean(data, 6);
			float movimientoX = BitConverter.ToSingle(data, 7);
			float movimientoY = BitConverter.ToSingle(data, 11);
			Vector2 movimiento = new Vector2 (movimientoX, movimientoY);
			bool pegar = BitConverter.ToBoolean(data, 15);
			int ptsJ1 = BitConverter.ToInt32 (data, 16);
			int ptsJ2 = BitConverter.ToInt32 (data, 20);
			
			// Everything after byte 23 is the name: a 27-byte message gives a 3-byte array, and a
			// 24-byte one an empty name.
			byte[] nombreChar = new byte[data.Length-24];
			int cont = 0;
			for(int i=0; i<data.Length; i++){
				if(i>23){
					nombreChar[cont] = data[i];
					cont++;
				}
			}
			string nombre = Encoding.ASCII.GetString (nombreChar);
			if(updateListener != null) {
				updateListener.UpdateReceived(senderId, messageNum, listo, movimiento, pegar, ptsJ1, ptsJ2, nombre);
			}
		}
	}
	
	/// <summary>
	/// Builds the layout that OnRealTimeMessageReceived reads. BitConverter writes one byte per
	/// bool and four per int or float in the platform byte order, so both peers must share that
	/// order. A name of "Ana" yields 24 + 3 = 27 bytes. Sent over the unreliable channel.
	/// </summary>
	public void enviaMiUpdate(bool listo, Vector2 movimiento, bool pegar, int puntosP1, int puntosP2, string nombre){
		_updateMessage.Clear();
		_updateMessage.Add(_protocolVersion);
		_updateMessage.Add((byte)'U');
		_updateMessage.AddRange(BitConverter.GetBytes(++_myMessageNum));
		_updateMessage.AddRange(BitConverter.GetBytes(listo));
		_updateMessage.AddRange(BitConverter.GetBytes(movimiento.x));
		_updateMessage.AddRange(BitConverter.GetBytes(movimiento.y));
		_updateMessage.AddRange(BitConverter.GetBytes(pegar));
		_updateMessage.AddRange(BitConverter.GetBytes(puntosP1));
		_updateMessage.AddRange(BitConverter.GetBytes(puntosP2));
		byte[] nombreArray = Encoding.ASCII.GetBytes(nombre);
		_updateMessage.AddRange (nombreArray);
		
		
		byte[] updateMsg = _updateMessage.ToArray();
		PlayGamesPlatform.Instance.RealTime.SendMessageToAll(false, updateMsg);
		
	}
	
	/// <summary>
	/// Writes the same bytes as enviaMiUpdate and advances the same counter, but sends over the
	/// reliable channel.
	/// </summary>
	public void enviaMiUpdateReliable(bool listo, Vector2 movimiento, bool pegar, int puntosP1, int puntosP2, string nombre){
		_updateMessage.Clear();
		_updateMessage.Add(_protocolVersion);
		_updateMessage.Add((byte)'U');
		_updateMessage.AddRange(BitConverter.GetBytes(++_myMessageNum));
		_updateMessage.AddRange(BitConverter.GetBytes(listo));
		_updateMessage.AddRange(BitConverter.GetBytes(movimiento.x));
		_updateMessage.AddRange(BitConverter.GetBytes(movimiento.y));
		_updateMessage.AddRange(BitConverter.GetBytes(pegar));
		_updateMessage.AddRange(BitConverter.GetBytes(puntosP1));
		_updateMessage.AddRange(BitConverter.GetBytes(puntosP2));
		byte[] nombreArray = Encoding.ASCII.GetBytes(nombre);
		_updateMessage.AddRange (nombreArray);
		
		
		byte[] updateMsg = _updateMessage.ToArray();
		PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, updateMsg);
	}
	
	/**
	 * Salgo del room
	 *
	 */
	public void SalirRoom(){
		PlayGamesPlatform.Instance.RealTime.LeaveRoom();
	}
	
	
	/// <summary>
	/// These three read the current room from the real-time client, so they are meaningful only
	/// while connected to a room.
	/// </summary>
	public string GetMyParticipantId() {
		return PlayGamesPlatform.Instance.RealTime.GetSelf().ParticipantId;
	}
	
	public List<Participant> GetAllPlayers() {
		return PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants();
	}
	
	public string CogeNombreOponente(string id) {
		return PlayGamesPlatform.Instance.RealTime.GetParticipant (id).DisplayName;
	}
}
