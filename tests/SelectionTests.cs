/*
 * Tests boxer, ring and enemy selection and both shops by driving the menus through Game.Do taps,
 * then checking the scene name, which buttons and panels are active, and the data read back
 * through Save and Save2. Several tests first change the save files with game.Write, so the screen
 * opened afterwards reads the changed points, stars or stats. The screen theory reuses navigation
 * helpers from FightTests and OnlineTests. AdColony.videosAvailable is set to false in some tests
 * to force the branch where no video is offered.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectionTests {
	/// <summary>
	/// activeSelf is the object's own flag, so a button under a hidden parent still counts as
	/// shown.
	/// </summary>
	static bool Shown(UnityEngine.UI.Button b) { return b.gameObject.activeSelf; }

	[Fact]
	public void TwoPlayersChooseBoxersAndRingThenFight() {
		using (var game = new Game()) {
			// Player 1 takes item 2, the ring is item 1 and player 2 takes item 3; the save then
			// holds VICKY, SATORU and ring "02".
			game.Do("Players.Tocado", "SelecBoxeador1Manager.clickEnItem 2", "SelecPlayer1.Tocado",
				"SelecRingManager.clickEnItem 1", "SelecRing.Tocado",
				"SelecBoxeador2Manager.clickEnItem 3", "SelecPlayer2.Tocado");
			Assert.Equal("2Jugadores", Application.loadedLevelName);
			DatosAGuardar save = game.Save();
			Assert.Equal(("VICKY", "SATORU", "02"), (save.imagenPlayer1, save.imagenPlayer2, save.imagenRing));
		}
	}

	// A locked boxer with enough points can be bought; short of points a video is offered and
	// pays 10 points; with no video only OK shows.
	[Fact]
	public void BuyingBoxersWithPointsAndVideos() {
		using (var game = new Game()) {
			// Item 4 is locked but affordable, so Si shows instead of SiSelec, and buying it
			// leaves 1 point.
			game.Do("Players.Tocado", "SelecBoxeador1Manager.clickEnItem 4");
			SelecBoxeador1Manager m = SelecBoxeador1Manager.selecBoxeador1Manager;
			Assert.True(Shown(m.botonSi) && !Shown(m.botonSiSelec));
			game.Do("SelecBoxeador1Manager.loCompra");
			Assert.Equal(1, game.Save().puntosActuales);

			// With 1 point, item 5 offers a video instead of Si; watching it adds 10 points, 1 +
			// 10 = 11.
			game.Do("SelecBoxeador1Manager.clickEnItem 5");
			Assert.True(Shown(m.botonVideo) && !Shown(m.botonSi));
			game.Do("VideoAdSelecBox1.ShowAd");
			Assert.Equal(11, game.Save().puntosActuales);
			Assert.Equal("+ 10 pts", m.sinPuntos.text);

			// With no videos available, only OK is left; Video and No are both hidden.
			AdColony.videosAvailable = false;
			game.Do("SelecBoxeador1Manager.clickEnItem 5");
			Assert.True(Shown(m.botonOk) && !Shown(m.botonVideo) && !Shown(m.botonNo));

			// After game.Start, the bought EL MACHO stays available and FRANKIE, never bought,
			// stays locked.
			game.Start();
			Assert.True(game.Save().boxeadores.Single(b => b.nombre == "EL MACHO").disponible);
			Assert.False(game.Save().boxeadores.Single(b => b.nombre == "FRANKIE").disponible);
		}
	}

	[Fact]
	public void BuyingRingsWithPointsAndVideos() {
		using (var game = new Game()) {
			// Buying ring 13 leaves 51 points and unlocks it; ring 12 then offers a video that
			// raises the points to 61.
			game.Do("Players.Tocado", "SelecBoxeador1Manager.clickEnItem 0", "SelecPlayer1.Tocado", "SelecRingManager.clickEnItem 13");
			SelecRingManager m = SelecRingManager.selecRingManager;
			Assert.True(Shown(m.botonSi));
			game.Do("SelecRingManager.loCompra", "SelecRingManager.clickEnItem 12");
			Assert.Equal(51, game.Save().puntosActuales);
			Assert.True(game.Save().rings[13].disponible);
			Assert.True(Shown(m.botonVideo));
			game.Do("VideoAdSelecRing.ShowAd");
			Assert.Equal(61, game.Save().puntosActuales);
		}
	}

	// Each screen starts with the panels and texts that its script shows on an event hidden.
	public static TheoryData<Action<Game>, string, string> Screens => new TheoryData<Action<Game>, string, string> {
		{ game => FightTests.ToTwoPlayers(game), "2Jugadores", "panelPausa,panelVideo" },
		{ game => FightTests.ToOnePlayer(game, "0"), "1Jugador", "panelPausa,panelVideo" },
		{ game => OnlineTests.ToOnline(game), "Multiplayer", "panelSalir,panelVideo,panelFin,opAbandona" },
		{ game => game.Do("Arcade.Tocado"), "SelecBoxeador1player", "panelUpdate,panelSinEstrellas" },
		{ game => game.Do("Boxers.Tocado"), "CompraBoxeador", "panelUpdate,panelSinEstrellas" },
		{ game => game.Do("Arcade.Tocado", "SelectBoxeador1PManager.clickEnItem 0", "SelecPlayer1PMode.Tocado"), "SelecEnemigo", "panelMasNivel" } };

	/// <summary>
	/// Each case opens a screen and checks that the show output starts with the scene name in
	/// brackets. Each hidden name is searched with a leading slash, so only an entry of that name
	/// counts, not other text that contains it.
	/// </summary>
	[Theory]
	[MemberData(nameof(Screens))]
	public void ScreensStartWithTheirEventPanelsHidden(Action<Game> open, string scene, string hidden) {
		using (var game = new Game()) {
			open(game);
			string shown = game.Do("show");
			Assert.StartsWith("[" + scene + "]", shown);
			foreach (string name in hidden.Split(',')) Assert.DoesNotContain("/" + name, shown);
		}
	}

	[Fact]
	public void OnePlayerChoosesAnEnemyWithinItsLevel() {
		using (var game = new Game()) {
			// Enemy item 1 is above the boxer's level, so panelMasNivel replaces panelPrincipal;
			// item 0 can be chosen, and the fight starts as HUGO against HUGO with variableInt1 at
			// 0.
			game.Do("Arcade.Tocado", "SelectBoxeador1PManager.clickEnItem 0", "SelecPlayer1PMode.Tocado", "SelecEnemigoManager.clickEnItem 1");
			SelecEnemigoManager m = Engine.All<SelecEnemigoManager>().Single();
			Assert.True(m.panelMasNivel.activeSelf && !m.panelPrincipal.activeSelf);
			game.Do("SelecEnemigoManager.clickEnItem 0", "SelecEnemigoManager.loCompra", "SelecEnemigo1pMode.Tocado");
			Assert.Equal("1Jugador", Application.loadedLevelName);
			DatosAGuardar2 save2 = game.Save2();
			Assert.Equal(("HUGO", "HUGO", 0), (save2.jugadorString, save2.enemigoString, save2.variableInt1));
		}
	}

	// The level is the lowest band that strength or agility falls in; 0 while either is 0, 8 when
	// both pass 79.
	[Theory]
	[InlineData(5, 0, 0)]
	[InlineData(15, 35, 2)]
	[InlineData(45, 42, 5)]
	[InlineData(75, 90, 8)]
	[InlineData(80, 80, 8)]
	public void LevelFollowsStrengthAndAgility(int fuerza, int agilidad, int level) {
		// Strength and agility are written into boxer 0's save before the screen opens; for
		// example (15, 35) gives level 2 and (45, 42) gives 5.
		using (var game = new Game()) {
			DatosAGuardar save = game.Save();
			save.boxeadores[0].fuerza = fuerza;
			save.boxeadores[0].agilidad = agilidad;
			game.Write("data.dv", save);
			game.Do("Arcade.Tocado", "SelectBoxeador1PManager.clickEnItem 0");
			Assert.Equal(level.ToString(), Engine.All<SelectBoxeador1PManager>().Single().levelText.text);
		}
	}

	[Fact]
	public void OnePlayerScreenHidesOkOnAnOwnedBoxer() {
		using (var game = new Game()) {
			// With no videos, locked item 5 shows OK; switching to the owned item 0 hides OK and
			// shows SiSelec and panelUpdate.
			AdColony.videosAvailable = false;
			game.Do("Arcade.Tocado", "SelectBoxeador1PManager.clickEnItem 5");
			SelectBoxeador1PManager m = Engine.All<SelectBoxeador1PManager>().Single();
			Assert.True(Shown(m.botonOk));
			game.Do("SelectBoxeador1PManager.clickEnItem 0");
			Assert.True(Shown(m.botonSiSelec) && !Shown(m.botonOk) && m.panelUpdate.activeSelf);
		}
	}

	[Fact]
	public void BoxerShopTrainsWithStarsAndOpensTheRingShop() {
		using (var game = new Game()) {
			// Seeds 200 points and 2 stars; training strength and then agility spends both stars,
			// so both stats and the level reach 1 and stars reach 0.
			DatosAGuardar save = game.Save();
			save.puntosActuales = 200;
			game.Write("data.dv", save);
			DatosAGuardar2 save2 = game.Save2();
			save2.estrellasActuales = 2;
			game.Write("data2.dv", save2);
			game.Do("Boxers.Tocado", "CompraBoxeadorManager.clickEnItem 0", "CompraBoxeadorManager.compraFuerza", "CompraBoxeadorManager.compraAgilidad");
			CompraBoxeadorManager m = CompraBoxeadorManager.compraBoxeadorManager;
			Assert.Equal(("1", "1"), (m.agilidadText.text, m.levelText.text));
			Assert.Equal((1, 0), (game.Save().boxeadores[0].fuerza, game.Save2().estrellasActuales));
			// A third training with 0 stars opens panelSinEstrellas with a video, and the video
			// brings the stars to 2.
			game.Do("CompraBoxeadorManager.compraFuerza");
			Assert.True(m.panelSinEstrellas.activeSelf && Shown(m.botonVideo));
			game.Do("VideoAdCompraBox.ShowAd");
			Assert.Equal(2, game.Save2().estrellasActuales);

			// Buying boxer 4 and ring 13 logs an event for each; with the video on ring 12 the
			// points end at 200 − 99 − 49 + 10 = 62.
			string printed = game.Do("CompraBoxeadorManager.clickEnItem 4", "CompraBoxeadorManager.loCompra");
			Assert.Contains("EVENT_COMP_BOXEO_FANTASMA_ID = 1", printed);
			Assert.True(game.Save().boxeadores[4].disponible);

			game.Do("BotonCompraRing.Tocado");
			Assert.Equal("CompraRing", Application.loadedLevelName);
			printed = game.Do("CompraRingManager.clickEnItem 13", "CompraRingManager.loCompra");
			Assert.Contains("EVENT_COMP_RING_FANTASMA_ID = 1", printed);
			Assert.True(game.Save().rings[13].disponible);
			game.Do("CompraRingManager.clickEnItem 12", "VideoAdCompraRing.ShowAd");
			Assert.Equal(200 - 99 - 49 + 10, game.Save().puntosActuales);
			game.Do("BotonCompraBoxeador.Tocado");
			Assert.Equal("CompraBoxeador", Application.loadedLevelName);
		}
	}

	[Theory]
	[InlineData("Players.Tocado", "SelecBoxeador1Manager.clickEnItem 1")]
	[InlineData("Arcade.Tocado", "SelectBoxeador1PManager.clickEnItem 1")]
	[InlineData("Multiplayer.Tocado", "SelecBoxeador1Manager.clickEnItem 1")]
	[InlineData("Arcade.Tocado", "SelectBoxeador1PManager.clickEnItem 1", "SelecPlayer1PMode.Tocado")]
	public void BackKeySavesTheChoiceAndReturnsToTheMenu(params string[] taps) {
		using (var game = new Game()) {
			game.Do(taps.Append("back").ToArray());
			Assert.Equal("menu", Application.loadedLevelName);
			Assert.Equal("ANDROS", game.Save().imagenPlayer1);
		}
	}
}
