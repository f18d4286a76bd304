// Stand-in for the Unity player loop: the host registers its scene table and prefabs here, loads a
// scene and runs frames; this runs the scripts' messages, coroutines, Invoke, animators, physics and
// contacts as ../../README.md describes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameStep = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		public static readonly Dictionary<string, Func<GameObject>> resources = new Dictionary<string, Func<GameObject>>();
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool buildingAsset, loading;
		internal static string pendingLevel;
		static readonly Dictionary<MonoBehaviour, HashSet<GameObject>> contacts = new Dictionary<MonoBehaviour, HashSet<GameObject>>();

		public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed).ToList();
		public static IEnumerable<T> All<T>() where T : Component {
			return Objects.SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed).ToList();
		}

		// A fresh start of the player: no objects, no scenes, normal time.
		public static void Restart() {
			objects.ForEach(DestroyTree);
			objects.Clear();
			scenes.Clear();
			resources.Clear();
			contacts.Clear();
			pendingLevel = null;
			quit = Input.back = Input.backNext = false;
			Time.timeScale = 1;
		}

		public static void LoadScene(string name) {
			foreach (GameObject g in objects.Where(g => !g.keep && g.transform.parent == null).ToList()) DestroyTree(g);
			objects.RemoveAll(g => g.destroyed);
			// An unknown scene name makes First throw here, whereas Unity logs an error and loads
			// nothing.
			Application.loadedLevelName = scenes.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
			int first = objects.Count;
			loading = true;
			scenes[Application.loadedLevelName]();
			List<GameObject> built = objects.Skip(first).ToList();
			built.ForEach(Fill);
			loading = false;
			built.ForEach(Awaken);
		}

		// A prefab asset: built outside the scene, its scripts' unset engine fields filled.
		public static GameObject Asset(Func<GameObject> build) {
			buildingAsset = true;
			try { GameObject g = build(); Fill(g); foreach (Transform c in g.transform.children) Fill(c.gameObject); return g; }
			finally { buildingAsset = false; }
		}

		// The scene file's part: public fields of engine types left unset get blank placeholders,
		// as children of the script's object, named after the field.
		public static void Fill(GameObject g) {
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
				foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
					if (f.GetValue(mb) != null) continue;
					Type t = f.FieldType;
					if (t == typeof(Sprite) || t == typeof(AudioClip)) {
						var asset = (Object)Activator.CreateInstance(t);
						asset.name = f.Name;
						f.SetValue(mb, asset);
					} else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && !typeof(MonoBehaviour).IsAssignableFrom(t)) {
						var child = new GameObject(f.Name);
						child.transform.SetParent(g.transform);
						f.SetValue(mb, t == typeof(GameObject) ? child : child.GetComponent(t));
					}
				}
		}

		public static void Frame() {
			foreach (MonoBehaviour mb in Live().Where(m => !m.started).ToList()) {
				mb.started = true;
				mb.Send("Start");
			}
			if (Time.timeScale > 0) {
				Send("FixedUpdate");
				Physics();
			}
			Send("Update");
			foreach (MonoBehaviour mb in Live()) {
				foreach (var inv in mb.invokes.Where(i => i.Key <= Time.time).ToList()) {
					mb.invokes.Remove(inv);
					mb.Send(inv.Value);
				}
				foreach (IEnumerator r in mb.coroutines.ToList())
					if (!mb.waits.TryGetValue(r, out float until) || until <= Time.time) Step(mb, r);
			}
			foreach (Animator a in All<Animator>().Where(a => a.enabled && a.gameObject.activeInHierarchy)) a.Advance(Time.deltaTime);
			Time.time += Time.deltaTime;
			Input.back = Input.backNext;
			Input.backNext = false;
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		public static void Run(float seconds) {
			for (float t = 0; t < seconds && !quit; t += FrameStep) Frame();
		}

		static List<MonoBehaviour> Live() {
			return All<MonoBehaviour>().Where(m => m.enabled && m.gameObject.activeInHierarchy && m.awoken).ToList();
		}

		static void Send(string message) {
			foreach (MonoBehaviour mb in Live()) if (!mb.destroyed && mb.started) mb.Send(message);
		}

		internal static void Step(MonoBehaviour mb, IEnumerator routine) {
			mb.waits.Remove(routine);
			if (!routine.MoveNext()) { mb.coroutines.Remove(routine); return; }
			// Only WaitForSeconds delays a coroutine here. Any other yielded value, such as a
			// nested coroutine, resumes on the next frame, whereas Unity waits for a nested
			// coroutine to finish.
			if (routine.Current is WaitForSeconds w) mb.waits[routine] = Time.time + w.seconds;
		}

		internal static void Awaken(GameObject g) {
			if (loading || !g.activeInHierarchy) return;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList()) {
				mb.awoken = true;
				mb.Send("Awake");
			}
			foreach (Transform c in g.transform.children.ToList()) Awaken(c.gameObject);
		}

		internal static void DestroyTree(GameObject g) {
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			g.transform.children.ForEach(c => DestroyTree(c.gameObject));
		}

		// Instantiate: copies the object, its children and its components' field values; references
		// inside the copied hierarchy point at the copies.
		internal static GameObject Clone(GameObject original) {
			var map = new Dictionary<object, object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CloneTree(original, null, map, original.name + "(Clone)");
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						// Every non-readonly field is copied, private ones included, whereas
						// Unity's Instantiate copies only serialized fields.
						if (f.DeclaringType == typeof(MonoBehaviour) || f.IsInitOnly) continue;
						object v = f.GetValue(pair.Key);
						f.SetValue(pair.Value, v != null && map.TryGetValue(v, out object mapped) ? mapped : v);
					}
			loading = wasLoading;
			Awaken(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject g, Transform parent, Dictionary<object, object> map, string name) {
			var copy = new GameObject(name) { active = g.active };
			map[g] = copy;
			map[g.transform] = copy.transform;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localScale = g.transform.localScale;
			foreach (Component c in g.components.Where(c => !(c is Transform) && !c.destroyed)) {
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in g.transform.children) CloneTree(child.gameObject, copy.transform, map, child.name);
			return copy;
		}

		// One physics step: bodies integrate their forces with mass and linear drag, then contacts
		// begin and end between scripts' objects and other bodies' hierarchies.
		static void Physics() {
			foreach (Rigidbody2D b in All<Rigidbody2D>().Where(b => b.gameObject.activeInHierarchy)) b.Integrate(FrameStep);
			var bodies = All<Rigidbody2D>().Select(b => b.gameObject).Where(g => g.activeInHierarchy).ToList();
			// Contacts come from distance between a script's object and the parts of any body's
			// tree, with no colliders needed. Unity needs Collider2D components for a collision.
			foreach (MonoBehaviour mb in All<MonoBehaviour>().Where(m => m.awoken && m.GetType().GetMethod("OnCollisionEnter2D", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) != null)) {
				GameObject o = mb.gameObject;
				var now = new HashSet<GameObject>(o.activeInHierarchy
					? bodies.Where(root => !Tree(root).Contains(o) && Tree(root).Any(p => p.activeInHierarchy && Vector2.Distance(p.transform.position, o.transform.position) < Collision2D.Reach))
					: Enumerable.Empty<GameObject>());
				contacts.TryGetValue(mb, out HashSet<GameObject> before);
				before = before ?? new HashSet<GameObject>();
				contacts[mb] = now;
				foreach (GameObject g in now.Except(before)) mb.Send("OnCollisionEnter2D", new Collision2D(g));
				foreach (GameObject g in before.Except(now)) mb.Send("OnCollisionExit2D", new Collision2D(g));
			}
			foreach (MonoBehaviour gone in contacts.Keys.Where(m => m.destroyed).ToList()) contacts.Remove(gone);
		}

		static IEnumerable<GameObject> Tree(GameObject g) {
			return new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));
		}
	}
}
