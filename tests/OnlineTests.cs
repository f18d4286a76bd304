/*
 * xUnit tests that drive the game through scripted taps and waits passed to Game.Do, covering Play
 * Services sign-in, leaderboard and achievement output, online one-on-one fights, the update
 * message round trip, host choice and the video ad. Most tests open a Game in a using block and
 * read saved data back after acting. The class implements MPUpdateListener itself, so one test can
 * register as the listener and record every decoded update. The host test changes the static
 * RealTimeClient.opponentId and puts "p2" back in finally, because the other tests expect that
 * opponent id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using Xunit;

public class OnlineTests : MPUpdateListener {
	/// <summary>
	/// Each entry holds the eight update arguments in call order, so a test can compare it against
	/// an expected array element by element.
	/// </summary>
	readonly List<object[]> received = new List<object[]>();
	void MPUpdateListener.UpdateReceived(string senderId, int messageNum, bool listo, Vector2 movimiento, bool pegar, int puntosP1, int puntosP2, string nombre) {
		received.Add(new object[] { senderId, messageNum, listo, movimiento, pegar, puntosP1, puntosP2, nombre });
	}

	/// <summary>
	/// Taps into multiplayer, picks boxer item 1 and ring item 2, and waits 6 seconds before
	/// returning the static Multiplayer1vs1 instance; SelectionTests reuses it to open the online
	/// screen.
	/// </summary>
	internal static Multiplayer1vs1 ToOnline(Game game) {
		game.Do("Multiplayer.Tocado", "SelecBoxeador1Manager.clickEnItem 1", "SelecPlayerMultiplayer.Tocado",
			"SelecRingManager.clickEnItem 2", "SelecRing2.Tocado", "wait 6");
		return Multiplayer1vs1.multiplayer1vs1;
	}

	[Fact]
	public void PlayButtonSignsInAndOutAndTheBoardsPrint() {
		using (var game = new Game()) {
			// The player starts signed in, so the first Play tap signs out and the second signs
			// back in, with the button image switching from imagenPlay to imagenSalir.
			Assert.True(PlayServicesController.Instance.EstaLogeado());
			game.Do("Play.Tocado");
			Assert.False(PlayServicesController.Instance.EstaLogeado());
			Assert.Contains("Play [imagenPlay]", game.Do("show"));
			game.Do("Play.Tocado");
			Assert.Contains("Play [imagenSalir]", game.Do("show"));
			PlayServicesController.Instance.enviaRanking(150);
			PlayServicesController.Instance.enviaRanking(120);
			PlayServicesController.Instance.logros(1, 0, 0);
			// Of the two scores sent, the leaderboard prints 150.
			Assert.Contains("Leaderboard LEADERBOARD_RANKING_ID: 150", game.Do("Ranking.Tocado"));
			Assert.Contains("ACHIEVEMENT_1_FIGHT_ID", game.Do("Logros.Tocado"));
		}
	}

	[Fact]
	public void OnlineFightMatchesFightsAndSavesTheResult() {
		using (var game = new Game()) {
			Multiplayer1vs1 m = ToOnline(game);
			Assert.Equal("Multiplayer", Application.loadedLevelName);
			Assert.Equal("Opponent", m.player2Text.text);
			Assert.Equal("ANDROS", m.imagenPlayer2);
			Assert.False(m.pausar);
			// The opponent reports ready, and after the short wait exactly one PLAYER2 exists.
			m.UpdateReceived("p2", 1, true, new Vector2(), false, 0, 0, "ANDROS");
			game.Do("wait 0.1");
			Assert.Single(Engine.Objects, g => g.name == "PLAYER2");
			Assert.Equal((0.7f, 0.7f), (FightTests.Boxer("PLAYER1").transform.localScale.x, FightTests.Boxer("PLAYER2").transform.localScale.y));
			FightTests.Walk(game, "", "BotonP1Multiplayer.golpea", "PLAYER1", () => FightTests.Boxer("PLAYER2"), () => m.final);
			Assert.Contains("panelFin shown", game.Do("wait 2", "show"));
			Assert.True(m.ganadorP1);
			Assert.True(PlayServicesController.Instance.hemosSalido);
			game.Do("VolverDeMultiplayer.Tocado");
			Assert.Equal("menu", Application.loadedLevelName);
			DatosAGuardar save = game.Save();
			// One online win counts as one fight and one win, and ring item 2 is saved as "03".
			Assert.Equal((1, 1, "03"), (save.luchasTotales, save.luchasGanadas, save.imagenRing));
		}
	}

	[Fact]
	public void LeavingDuringAFightLeavesTheRoom() {
		using (var game = new Game()) {
			ToOnline(game);
			// Leaving through panelSalir returns to the menu without counting a fight.
			Assert.Contains("panelSalir shown", game.Do("Multiplayer1vs1.salirJuego", "show"));
			game.Do("SalirMultiplayer.Tocado");
			Assert.Equal("menu", Application.loadedLevelName);
			Assert.True(PlayServicesController.Instance.hemosSalido);
			Assert.Equal(0, game.Save().luchasTotales);
		}
	}

	// The update message carries every field through the room and back; shorter messages and
	// other types are dropped.
	[Fact]
	public void UpdateMessagesRoundTripAndShortOnesAreDropped() {
		using (var game = new Game()) {
			PlayServicesController ps = PlayServicesController.Instance;
			ps.StartMatchMaking();
			ps.updateListener = this;
			// Both the unreliable and the reliable send reach this listener with sender "p2", and
			// the message number goes from 1 to 2 across them.
			ps.enviaMiUpdate(true, new Vector2(0.5f, -1f), true, 7, 9, "HUGO");
			ps.enviaMiUpdateReliable(false, new Vector2(), false, 0, 0, "");
			Assert.Equal(new object[] { "p2", 1, true, new Vector2(0.5f, -1f), true, 7, 9, "HUGO" }, received[0]);
			Assert.Equal(new object[] { "p2", 2, false, new Vector2(), false, 0, 0, "" }, received[1]);
			// None of these three buffers reaches the listener, so the count stays at the two real
			// updates.
			ps.OnRealTimeMessageReceived(true, "p2", new byte[23]);
			ps.OnRealTimeMessageReceived(true, "p2", new byte[] { 1 });
			ps.OnRealTimeMessageReceived(true, "p2", new byte[30]);
			Assert.Equal(2, received.Count);
		}
	}

	// Own messages change nothing; an opponent that is no longer ready ends the fight as a win.
	[Fact]
	public void OpponentLeavingIsSavedAsAWin() {
		using (var game = new Game()) {
			Multiplayer1vs1 m = ToOnline(game);
			// An update from "p1", the own id, is ignored even though it is not ready and carries
			// movement and a hit.
			Player2Multiplayer.player2Multiplayer.UpdateReceived("p1", 99, false, new Vector2(1, 1), true, 0, 0, "");
			Assert.False(m.final);
			Player2Multiplayer.player2Multiplayer.UpdateReceived("p2", 99, false, new Vector2(), false, 0, 0, "");
			game.Do("wait 1");
			Assert.True(m.final && m.oponenteAbandona);
			Assert.Equal("You win!", m.haGanado.text);
			game.Do("NuevoMultiplayer.Tocado");
			Assert.Equal("SelecBoxeadorMultiplayer", Application.loadedLevelName);
			Assert.Equal((1, 1), (game.Save().luchasTotales, game.Save().luchasGanadas));
		}
	}

	// The first participant by id hosts; the other side shows the received points plus 2 a star,
	// and a jump of 2 in its received points, without that offset, drains no life.
	[Fact]
	public void TheFirstParticipantHostsAndTheOtherAddsItsStars() {
		// "p0" sorts before the own id, so the opponent becomes host.
		GooglePlayGames.BasicApi.Multiplayer.RealTimeClient.opponentId = "p0";
		try {
			using (var game = new Game()) {
				Multiplayer1vs1 m = ToOnline(game);
				Assert.Equal("p0", m.host);
				Assert.NotEqual(m.host, m._myParticipantId);
				float health = m.health2.size;
				m.estrellasP1 = 1;
				m.puntosP1Recib = 12;
				// Traced: the update reports 12, one star adds 2, so puntosP1Recib becomes 14
				// while the health bar keeps its size.
				Player2Multiplayer.player2Multiplayer.UpdateReceived("p0", 99, true, new Vector2(), false, 0, 12, "");
				Assert.Equal((health, 14), (m.health2.size, m.puntosP1Recib));
				m.estrellasP1 = 2;
				m.puntosP1Recib = 20;
				// With two stars, 20 received points show as 20 + 2 × 2 = 24.
				m.textosFinal();
				Assert.Equal("24", m.puntosFinal.text);
			}
		} finally {
			GooglePlayGames.BasicApi.Multiplayer.RealTimeClient.opponentId = "p2";
		}
	}

	[Fact]
	public void AdMobVideoLoadsShowsAndReportsItsClose() {
		// Uses the singleton directly with no Game. Showing the loaded video sets veVideo and
		// leaves no video ready.
		PlayServicesController ps = PlayServicesController.Instance;
		ps.RequestVideo();
		Assert.True(ps.videoListo());
		ps.veVideo = false;
		ps.muestraVideo();
		Assert.True(ps.veVideo);
		Assert.False(ps.videoListo());
		ps.destruyeVideo();
	}
}
