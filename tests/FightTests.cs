using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class FightTests {
	public static GameObject Boxer(string name) { return Engine.Objects.Single(g => g.name == name); }

	// Walks a boxer to a target with its stick, and presses the action when in reach, until done.
	public static string Walk(Game game, string stick, string action, string walker, Func<GameObject> target, Func<bool> done) {
		string printed = "";
		for (int i = 0; i < 600 && !done(); i++) {
			Vector2 d = (Vector2)target().transform.position - (Vector2)Boxer(walker).transform.position;
			bool near = d.magnitude < 0.5f;
			string line = near ? "stick" + stick + " 0 0" : FormattableString.Invariant($"stick{stick} {d.x / d.magnitude} {d.y / d.magnitude}");
			printed += game.Do(line, near ? action : "wait 0.1");
		}
		game.Do("stick" + stick + " 0 0");
		return printed;
	}

	static string Punch(Game game, string button, Func<bool> done) {
		return Walk(game, "", button, "PLAYER1", () => Boxer("PLAYER2"), done);
	}

	internal static Jugadores2Manager ToTwoPlayers(Game game) {
		game.Do("Players.Tocado", "SelecBoxeador1Manager.clickEnItem 0", "SelecPlayer1.Tocado",
			"SelecRingManager.clickEnItem 0", "SelecRing.Tocado",
			"SelecBoxeador2Manager.clickEnItem 1", "SelecPlayer2.Tocado", "wait 3.5");
		return Jugadores2Manager.jugadores2Manager;
	}

	internal static Player1Manager ToOnePlayer(Game game, string enemy) {
		game.Do("Arcade.Tocado", "SelectBoxeador1PManager.clickEnItem 0", "SelecPlayer1PMode.Tocado",
			"SelecEnemigoManager.clickEnItem " + enemy, "SelecEnemigoManager.loCompra", "SelecEnemigo1pMode.Tocado", "wait 3.5");
		return Player1Manager.player1Manager;
	}

	[Fact]
	public void TwoPlayerFightEndsInAKnockOutAndIsSaved() {
		using (var game = new Game()) {
			Jugadores2Manager m = ToTwoPlayers(game);
			Assert.False(m.pausar);
			Assert.Equal((0.7f, 0.7f), (Boxer("PLAYER1").transform.localScale.x, Boxer("PLAYER2").transform.localScale.y));
			string printed = Punch(game, "BotonP1.golpea", () => m.final) + game.Do("wait 2");
			Assert.Equal(33, m.puntosP1 - 2 * m.estrellasP1);
			Assert.Equal("You win!", m.haGanado.text);
			Assert.Contains("panelVideo shown", game.Do("show"));
			Assert.Equal(1, printed.Split("Ad shown").Length - 1);
			game.Do("NuevaPelea2P.Tocado");
			Assert.Equal("SelecBoxeador1", Application.loadedLevelName);
			DatosAGuardar save = game.Save();
			Assert.Equal((1, 1, 100 + m.puntosP1), (save.luchasTotales, save.luchasGanadas, save.puntosActuales));
			Assert.Equal((1, 1), (save.boxeadores[0].combates, save.boxeadores[0].cGanados));
			Assert.Equal(m.estrellasP1, game.Save2().estrellasActuales);
		}
	}

	// Each landed punch gives the puncher a point and takes 3 health from the boxer hit; the
	// knock-out comes at 1 health or less, for either side.
	[Fact]
	public void HitsCostThreeHealthAndPlayerTwoCanWin() {
		using (var game = new Game()) {
			Jugadores2Manager m = ToTwoPlayers(game);
			Walk(game, "2", "BotonP2.golpea", "PLAYER2", () => Boxer("PLAYER1"), () => m.puntosP2 == 1);
			Assert.Equal(0.97f, m.health1.size, 3);
			Walk(game, "2", "BotonP2.golpea", "PLAYER2", () => Boxer("PLAYER1"), () => m.final);
			Assert.Equal((33, 0), (m.puntosP2 - 2 * m.estrellasP2, m.puntosP1));
			Assert.Equal("You lose", m.haGanado.text);
			game.Do("VolverDe2Players2.Tocado");
			Assert.Equal("menu", Application.loadedLevelName);
			Assert.Equal((1, 0), (game.Save().luchasPerdidas, game.Save().luchasGanadas));
		}
	}

	[Fact]
	public void StarPickupAddsAStarAndTwoPoints() {
		using (var game = new Game()) {
			Jugadores2Manager m = ToTwoPlayers(game);
			Punch(game, "BotonP1.golpea", () => m.puntosP1 >= 8);
			game.Do("wait 0.1");
			Assert.Contains("estrella at " + (Vector2)m.estrella1.transform.position, game.Do("show"));
			Assert.False(m.estrella1uiok.enabled);
			Walk(game, "", "wait 0.1", "PLAYER1", () => m.estrella1, () => !m.estrella1.activeSelf);
			Assert.Equal((1, 10, true), (m.estrellasP1, m.puntosP1, m.trigger1));
			Assert.True(m.estrella1uiok.enabled);
			Assert.DoesNotContain("estrella at", game.Do("wait 1", "show"));
			Punch(game, "BotonP1.golpea", () => m.final);
			game.Do("wait 4");
			Assert.True(m.estrellaFin1.activeSelf);
			game.Do("NuevaPelea2P.Tocado");
			Assert.Equal(m.estrellasP1, game.Save2().estrellasActuales);
		}
	}

	[Fact]
	public void PauseStopsAndResumesTheFight() {
		using (var game = new Game()) {
			Jugadores2Manager m = ToTwoPlayers(game);
			game.Do("Jugadores2Manager.pausarJuego", "stick 0 1");
			Vector3 before = Boxer("PLAYER1").transform.position;
			game.Do("wait 1", "BotonP1.golpea");
			Assert.Equal((0f, true, before.y), (Time.timeScale, m.panelPausa.activeSelf, Boxer("PLAYER1").transform.position.y));
			game.Do("Jugadores2Manager.pausarJuego");
			Assert.Equal((1f, false), (Time.timeScale, m.panelPausa.activeSelf));
			Assert.True(Boxer("PLAYER1").transform.position.y > before.y);
		}
	}

	// The end panel's video fills the stars up to three, paying 6, 4 or 2 points, or 10 points
	// with three stars already.
	[Fact]
	public void EndVideoGivesTheMissingStars() {
		using (var game = new Game()) {
			Jugadores2Manager m = ToTwoPlayers(game);
			Punch(game, "BotonP1.golpea", () => m.final);
			int points = m.puntosP1, stars = m.estrellasP1;
			game.Do("VideoAd2P.ShowAd");
			Assert.Equal((3, points + new[] { 6, 4, 2, 10 }[stars]), (m.estrellasP1, m.puntosP1));
			Assert.False(m.video.gameObject.activeSelf);
			game.Do("wait 4");
			Assert.True(m.estrellaFin3.activeSelf);
		}
	}

	[Fact]
	public void OnePlayerFightAgainstTheComputerIsSavedAndReported() {
		using (var game = new Game()) {
			Player1Manager m = ToOnePlayer(game, "0");
			Assert.Equal(0, m.nivelEnemigo);
			Assert.Equal((0.7f, 0.7f), (Boxer("PLAYER1").transform.localScale.x, Boxer("PLAYER2").transform.localScale.y));
			Punch(game, "BotonP11P.golpea", () => m.final);
			Assert.Equal("You win!", m.haGanado.text);
			game.Do("wait 2", "VolverDe1PlayerFin.Tocado");
			Assert.Equal("menu", Application.loadedLevelName);
			DatosAGuardar save = game.Save();
			Assert.Equal(1, save.luchasTotales);
			Assert.Equal(save.puntosTotales, PlayGamesPlatform.Instance.scores["LEADERBOARD_RANKING_ID"]);
			Assert.Contains("ACHIEVEMENT_1_FIGHT_ID", PlayGamesPlatform.Instance.achievements);
		}
	}

	[Fact]
	public void ATrainedBoxerMeetsTheTopLevelEnemy() {
		using (var game = new Game()) {
			DatosAGuardar save = game.Save();
			save.boxeadores[0].fuerza = save.boxeadores[0].agilidad = 80;
			game.Write("data.dv", save);
			Assert.Equal(8, ToOnePlayer(game, "21").nivelEnemigo);
			Assert.Equal("ALASTOR", game.Save2().enemigoString);
		}
	}

	[Fact]
	public void TheComputerBoxerWalksUpAndKnocksOutAnIdlePlayer() {
		using (var game = new Game()) {
			Player1Manager m = ToOnePlayer(game, "0");
			for (int i = 0; i < 300 && !m.final; i++) game.Do("wait 1");
			Assert.True(m.final);
			Assert.Equal("You lose", m.haGanado.text);
		}
	}

	// Achievements are reported when a counter meets a threshold exactly.
	[Fact]
	public void AchievementsNeedExactThresholds() {
		using (var game = new Game()) {
			PlayServicesController.Instance.logros(10, 201, 5);
			Assert.Contains("ACHIEVEMENT_10_FIGHTS_ID", PlayGamesPlatform.Instance.achievements);
			Assert.Contains("ACHIEVEMENT_5_FIGHTS_STREAK_ID", PlayGamesPlatform.Instance.achievements);
			Assert.DoesNotContain("ACHIEVEMENT_200_POINTS_ID", PlayGamesPlatform.Instance.achievements);
		}
	}
}
