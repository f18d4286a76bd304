// The scene table: the part of the missing Unity scenes and prefabs that the scripts read. Each
// scene places its scripts, the camera, the item lists with names, prices and levels, and the
// fight start positions; the engine fills the rest of each script's engine fields blank.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	// The roster in MenuManager.guardar's order, with its prices.
	static readonly (string nombre, int precio)[] boxers = {
		("HUGO", 0), ("ANDROS", 0), ("VICKY", 0), ("SATORU", 0), ("EL MACHO", 99), ("FRANKIE", 299),
		("SANTA", 99), ("TAKESHI", 199), ("ZEROZ", 649), ("BILLY", 199), ("DUMMY", 199), ("KAT", 379),
		("MARCUS", 199), ("ROCKSER", 399), ("DRAC", 659), ("HIERO", 379), ("ALASTOR", 659), ("SASHA", 679),
		("GREEN", 99), ("SPARKS", 399), ("HONAW", 247), ("TROGGY", 569) };
	static readonly int[] ringPrices = {
		0, 0, 0, 0, 0, 0, 97, 97, 97, 97, 87, 97, 149, 49, 97, 219, 97, 67, 327, 99, 67, 99, 115, 179,
		129, 67, 85, 67, 67, 199, 159, 159 };
	// The enemies with the level Player1Manager gives each.
	static readonly (string nombre, int nivel)[] enemies = {
		("HUGO", 0), ("SATORU", 1), ("VICKY", 1), ("ANDROS", 1), ("GREEN", 1), ("EL MACHO", 2), ("SANTA", 2),
		("MARCUS", 2), ("DUMMY", 3), ("BILLY", 3), ("TAKESHI", 3), ("FRANKIE", 4), ("HONAW", 4), ("KAT", 4),
		("ROCKSER", 5), ("SPARKS", 5), ("DRAC", 5), ("SASHA", 6), ("TROGGY", 6), ("ZEROZ", 7), ("HIERO", 7),
		("ALASTOR", 8) };
	// The panels and texts each scene holds hidden until its script shows them.
	static readonly Dictionary<string, string[]> hidden = new Dictionary<string, string[]> {
		["2Jugadores"] = new[] { "panelPausa", "panelVideo" },
		["1Jugador"] = new[] { "panelPausa", "panelVideo" },
		["Multiplayer"] = new[] { "panelSalir", "panelVideo", "panelFin", "opAbandona" },
		["SelecBoxeador1player"] = new[] { "panelUpdate", "panelSinEstrellas", "panelSinEstrellas2" },
		["CompraBoxeador"] = new[] { "panelUpdate", "panelSinEstrellas", "panelSinEstrellas2" },
		["SelecEnemigo"] = new[] { "panelMasNivel" } };

	/// <summary>
	/// Engine.Restart clears both tables that Register fills, so Register has to run after it and
	/// before the first LoadScene. Each Scene call only stores a builder; nothing is built until
	/// that scene is loaded.
	/// </summary>
	public static void Register() {
		Scene("menu", typeof(MenuManager), typeof(MusicaManager), typeof(Multiplayer), typeof(Players), typeof(Arcade),
			typeof(Boxers), typeof(Estadisticas), typeof(Cerrar), typeof(Sonido), typeof(Musica), typeof(Ranking),
			typeof(Logros), typeof(Play), typeof(AbreFacebook), typeof(AbreTwitter), typeof(UnityAnalyticsIntegration), typeof(CameraFit));
		// Two scene names can share a manager and differ only in their selection script. The item
		// list each manager gets comes from SetData, keyed on the manager's type.
		Scene("SelecBoxeador1", typeof(SelecBoxeador1Manager), typeof(SelecPlayer1), typeof(VideoAdSelecBox1));
		Scene("SelecBoxeadorMultiplayer", typeof(SelecBoxeador1Manager), typeof(SelecPlayerMultiplayer), typeof(VideoAdSelecBox1));
		Scene("SelecRing", typeof(SelecRingManager), typeof(SelecRing), typeof(VideoAdSelecRing));
		Scene("SelecRing2", typeof(SelecRingManager), typeof(SelecRing2), typeof(VideoAdSelecRing));
		Scene("SelecBoxeador2", typeof(SelecBoxeador2Manager), typeof(SelecPlayer2), typeof(VideoAdSelecBox2));
		Scene("SelecBoxeador1player", typeof(SelectBoxeador1PManager), typeof(SelecPlayer1PMode));
		Scene("SelecEnemigo", typeof(SelecEnemigoManager), typeof(SelecEnemigo1pMode), typeof(VolverDeEnemigo));
		Scene("CompraBoxeador", typeof(CompraBoxeadorManager), typeof(BotonCompraRing), typeof(VolverDeCompraBox), typeof(VideoAdCompraBox));
		Scene("CompraRing", typeof(CompraRingManager), typeof(BotonCompraBoxeador), typeof(VideoAdCompraRing));
		Scene("2Jugadores", typeof(Jugadores2Manager), typeof(BotonP1), typeof(BotonP2), typeof(Pausa), typeof(NuevaPelea2P),
			typeof(VolverDe2Players), typeof(VolverDe2Players2), typeof(VideoAd2P));
		Scene("1Jugador", typeof(Player1Manager), typeof(BotonP11P), typeof(Pausa), typeof(NuevaPelea1P), typeof(VolverDe1Player),
			typeof(VolverDe1PlayerFin), typeof(VideoAd2P));
		Scene("Multiplayer", typeof(Multiplayer1vs1), typeof(BotonP1Multiplayer), typeof(SalirMultiplayer), typeof(NuevoMultiplayer),
			typeof(VolverDeMultiplayer), typeof(VideoAdMulti));

		// Every roster name maps to the same builder, so each "Prefabs/<name>" key yields a fresh
		// copy of one placeholder. These keys match case-sensitively, unlike scene names.
		foreach (var b in boxers) Engine.resources["Prefabs/" + b.nombre] = Boxer;
	}

	// Each script on an object of its own; every script's camara is the scene's camera, and every
	// boxer list clones the boxer item prefab.
	static void Scene(string name, params Type[] scripts) {
		// The builder runs inside LoadScene while Engine.loading is set, so no Awake fires until
		// the whole scene exists. Afterwards LoadScene fills and awakens every object made here,
		// the camera included.
		Engine.scenes[name] = () => {
			var camera = new GameObject("Main Camera");
			camera.AddComponent<Camera>();
			foreach (Type t in scripts) {
				Component script = new GameObject(t.Name).AddComponent(t);
				// GetField finds only a public field named camara. Where a script has none, the ?.
				// skips it and that script gets no camera.
				t.GetField("camara")?.SetValue(script, camera);
				// Prefab builds a new asset on each call, so each script that has this field gets
				// its own item prefab.
				t.GetField("boxeadorItem")?.SetValue(script, Prefab<ItemBoxeador>("boxeadorItem"));
				// SetData runs before Fill because Fill skips fields that are already set. The
				// scene's own lists and positions are therefore kept, and only the fields left
				// null get blank placeholders.
				SetData(script);
				// The listed parts start hidden, and the earned stars' images stay hidden until a
				// star is picked up.
				Engine.Fill(script.gameObject);
				// && binds tighter than ||, so a field is hidden if its name is in this scene's
				// list, or if it starts with "estrella" and ends with "uiok" (estrella1uiok, for
				// example). A scene with no list gets an empty array, so only the star images
				// apply there. Because Fill has already run, these fields hold its placeholder
				// children.
				foreach (FieldInfo f in t.GetFields().Where(f => hidden.GetValueOrDefault(name, new string[0]).Contains(f.Name) || f.Name.StartsWith("estrella") && f.Name.EndsWith("uiok"))) {
					object part = f.GetValue(script);
					// A GameObject field is deactivated, and a Behaviour field such as an Image is
					// disabled. Either way Show skips it until a script turns it back on.
					if (part is GameObject panel) panel.SetActive(false);
					if (part is Behaviour shown) shown.enabled = false;
				}
			}
		};
	}

	// The data the scene files set on the scripts that read it.
	static void SetData(Component script) {
		// The first matching case wins. CompraRingManager derives from SelecRingManager, so the
		// ring case also fills the shop's ring list and item prefab.
		switch (script) {
			case SelecBoxeador1Manager m:
				m.itemList = SelecItems();
				break;
			case SelecBoxeador2Manager m:
				m.itemList = SelecItems();
				break;
			case SelectBoxeador1PManager m:
				m.itemList = Items();
				break;
			case CompraBoxeadorManager m:
				m.itemList = Items();
				break;
			case SelecEnemigoManager m:
				m.itemList = enemies.Select(e => new SelecItemEnemigo { nombre = e.nombre, nivel = e.nivel, candado = Art("candado"), boxeador = Art(e.nombre), boxeador2 = Art(e.nombre), haceClick = new Button.ButtonClickedEvent() }).ToList();
				break;
			case SelecRingManager m:
				// The index becomes a two-digit ring name paired with its price. For example, i =
				// 0 gives "01" at 0, and i = 6 gives "07" at 97. The 32 prices give rings "01" to
				// "32".
				m.itemList = ringPrices.Select((precio, i) => new ItemDeRing { nombre = (i + 1).ToString("00"), precio = precio, candado = Art("candado"), ring = Art("ring"), haceClick = new Button.ButtonClickedEvent() }).ToList();
				m.ringItem = Prefab<ItemRing>("ringItem");
				break;
			case Jugadores2Manager m:
				// The boxers start 3.2 apart on the vertical axis, well beyond Collision2D.Reach
				// (0.7), so no contact begins at the start of a fight.
				m.posicionP1 = new Vector2(0, -1.6f);
				m.posicionP2 = new Vector2(0, 1.6f);
				m.estrella1 = Star();
				m.estrella2 = Star();
				break;
			case Player1Manager m:
				m.posicionP1 = new Vector2(0, -1.6f);
				m.posicionP2 = new Vector2(0, 1.6f);
				// The one-player fight gets only the first star. Estrella checks estrella2 only
				// against the two-player manager.
				m.estrella1 = Star();
				break;
			case Multiplayer1vs1 m:
				m.estrella1 = Star();
				break;
		}
	}

	/// <summary>
	/// Estrella has OnCollisionEnter2D, so the engine's physics step tests this object's distance
	/// to every body's hierarchy each fixed step.
	/// </summary>
	static GameObject Star() { return new GameObject("estrella").AddComponent<Estrella>().gameObject; }

	static List<SelecItem> SelecItems() {
		// A SelecItem carries two sprites per boxer. Both are named after the boxer, so Show
		// prints that name for either image.
		return boxers.Select(b => new SelecItem { nombre = b.nombre, precio = b.precio, candado = Art("candado"), boxeador = new[] { Art(b.nombre), Art(b.nombre) }, haceClick = new Button.ButtonClickedEvent() }).ToList();
	}

	static List<Item> Items() {
		return boxers.Select(b => new Item { nombre = b.nombre, precio = b.precio, candado = Art("candado"), boxeador = Art(b.nombre), haceClick = new Button.ButtonClickedEvent() }).ToList();
	}

	/// <summary>
	/// A Sprite with only a name is enough for Show, which prints an Image's sprite name in
	/// brackets.
	/// </summary>
	static Sprite Art(string name) { return new Sprite { name = name }; }

	/// <summary>
	/// Built through Engine.Asset, so the item script's unset engine fields become child objects
	/// named after those fields, ready to be cloned with the prefab.
	/// </summary>
	static GameObject Prefab<T>(string name) where T : Component {
		return Engine.Asset(() => { var g = new GameObject(name); g.AddComponent<T>(); return g; });
	}

	// The placeholder boxer prefab.
	static GameObject Boxer() {
		// The Rigidbody2D makes the boxer a body that Show lists by name. It also makes the
		// boxer's whole tree, these child parts included, count for contacts within
		// Collision2D.Reach of a star.
		var root = new GameObject("Boxer");
		root.AddComponent<Animator>();
		root.AddComponent<Rigidbody2D>();
		root.AddComponent<AudioSource>();
		root.AddComponent<SpriteRenderer>();
		foreach (string part in new[] { "Punio1", "Punio2", "Cabeza", "Sudor1" }) new GameObject(part).transform.SetParent(root.transform);
		return root;
	}
}
