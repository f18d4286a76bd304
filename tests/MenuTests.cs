using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlpacaSound;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void FirstStartWritesDefaultSavesAndSignsIn() {
		using (var game = new Game()) {
			DatosAGuardar save = game.Save();
			Assert.Equal(100, save.puntosActuales);
			Assert.Equal(22, save.boxeadores.Count);
			Assert.Equal(4, save.boxeadores.Count(b => b.disponible));
			Assert.Equal(99, save.boxeadores.Single(b => b.nombre == "EL MACHO").precio);
			Assert.Equal(32, save.rings.Count);
			Assert.Equal(6, save.rings.Count(r => r.disponible));
			Assert.Equal(0, game.Save2().estrellasActuales);
			Assert.Equal(3, PlayerPrefs.GetInt("version"));
			Assert.True(PlayerPrefs.HasKey("rateus") && PlayerPrefs.HasKey("retroboxing"));
			Assert.True(PlayServicesController.Instance.EstaLogeado());
			string shown = game.Do("show");
			Assert.Contains("puntosActuales2Text: 100", shown);
			Assert.Contains("luchasTotalesText: Fights", shown);
			Assert.DoesNotContain("panelActualizacion shown", shown);
		}
	}

	// Version 0 saves gain the four last boxers and two rings; version 1 saves get fresh HONAW
	// and TROGGY. Either upgrade runs once and shows the update notice.
	[Theory]
	[InlineData(0, 18, 30)]
	[InlineData(1, 22, 30)]
	public void OlderSavesAreUpgradedOnce(int version, int boxers, int rings) {
		using (var game = new Game()) {
			DatosAGuardar old = game.Save();
			old.boxeadores = old.boxeadores.Take(boxers).ToList();
			old.rings = old.rings.Take(rings).ToList();
			old.boxeadores.Last().disponible = true;
			game.Write("data.dv", old);
			PlayerPrefs.SetInt("version", version);
			PlayerPrefs.Save();

			game.Start();
			Assert.Contains("panelActualizacion shown", game.Do("show"));
			game.Start();
			Assert.DoesNotContain("panelActualizacion shown", game.Do("show"));
			DatosAGuardar save = game.Save();
			Assert.Equal(new[] { "GREEN", "SPARKS", "HONAW", "TROGGY" }, save.boxeadores.Skip(18).Select(b => b.nombre));
			Assert.False(save.boxeadores.Last().disponible);
			Assert.Equal(32, save.rings.Count);
			Assert.Equal(3, PlayerPrefs.GetInt("version"));
		}
	}

	[Theory]
	[InlineData("MenuManager.botonRateOk", true)]
	[InlineData("MenuManager.botonRateNo", false)]
	public void RatePromptShowsPast2000PointsUntilAnswered(string answer, bool opensStore) {
		using (var game = new Game()) {
			DatosAGuardar save = game.Save();
			save.puntosTotales = 2000;
			game.Write("data.dv", save);
			game.Start();
			Assert.DoesNotContain("panelRate shown", game.Do("show"));

			save.puntosTotales = 2001;
			game.Write("data.dv", save);
			game.Start();
			Assert.Contains("panelRate shown", game.Do("show"));
			Assert.Equal(opensStore, game.Do(answer).Contains("OpenURL https://play.google.com/store/apps/details?id="));
			Assert.DoesNotContain("panelRate shown", game.Do("show"));
			game.Start();
			Assert.DoesNotContain("panelRate shown", game.Do("show"));
		}
	}

	[Fact]
	public void SoundAndMusicTogglesAreSavedAndStopTheMusic() {
		using (var game = new Game()) {
			Assert.Contains("menu music playing", game.Do("show"));
			game.Do("Sonido.Tocado", "Musica.Tocado");
			Assert.Contains("menu music stopped", game.Do("show"));
			game.Start();
			Assert.False(MenuManager.menuManager.sonido);
			Assert.Contains("Sonido [off]", game.Do("show"));
			Assert.Contains("menu music stopped", game.Do("show"));
			game.Do("Musica.Tocado");
			Assert.True(game.Save().musica);
			Assert.Contains("menu music playing", game.Do("show"));
			Assert.Single(Engine.All<MusicaManager>());
		}
	}

	[Fact]
	public void RetroFilterIsRememberedAndAppliedToEveryScene() {
		using (var game = new Game()) {
			game.Do("MenuManager.activaRetro");
			Assert.Equal(1, PlayerPrefs.GetInt("retroboxing"));
			game.Start();
			Assert.Contains("retro filter on", game.Do("show"));
			game.Do("Players.Tocado");
			Assert.Equal("SelecBoxeador1", Application.loadedLevelName);
			Assert.True(Engine.All<RetroPixel>().Single().enabled);
			game.Do("back", "MenuManager.activaRetro");
			Assert.Contains("retro filter off", game.Do("show"));
		}
	}

	[Fact]
	public void StatisticsLinksAndBackKeyQuit() {
		using (var game = new Game()) {
			game.Do("Estadisticas.Tocado", "MenuManager.animaPanel");
			Assert.True(MenuManager.menuManager.animPanel.GetBool("Oculto"));
			game.Do("Cerrar.Tocado", "MenuManager.animaPanel");
			Assert.False(MenuManager.menuManager.animPanel.GetBool("Oculto"));
			Assert.Contains("OpenURL https://www.facebook.com/examplestudio/", game.Do("AbreFacebook.click"));
			Assert.Contains("OpenURL https://twitter.com/example_studio", game.Do("AbreTwitter.click"));
			Assert.Contains("Quit", game.Do("back"));
			Assert.True(Engine.quit);
		}
	}
}
