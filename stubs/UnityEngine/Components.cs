// Stand-in for Unity's engine components and assets (AudioSource, AudioClip, Animator,
// Rigidbody2D, Collision2D, SpriteRenderer, Sprite, Camera, WaitForSeconds): only what the game's
// scripts call, blank where the missing scenes and art held data.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Sprite : Object { }

	public class AudioClip : Object {
		public float length = 0.2f;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip = new AudioClip();
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class Camera : Behaviour {
		public float aspect;
		public static Camera main => Engine.All<Camera>().FirstOrDefault();
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine { }

	public struct AnimatorStateInfo {
		internal string state;
		public float normalizedTime { get; internal set; }
		public bool IsName(string name) { return state == name; }
	}

	// Parameters, and states on one-second placeholder clips: Play and SetTrigger enter the state
	// of that name, which returns to the default state once played; the default state keeps
	// counting.
	public class Animator : Behaviour {
		const string Default = "";
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string state = Default;
		float time;

		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public void SetTrigger(string name) { Play(name); }
		public void Play(string name) { state = name; time = 0; }
		public void Rebind() { Play(Default); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) {
			return new AnimatorStateInfo { state = state, normalizedTime = time };
		}
		internal void Advance(float dt) {
			time += dt;
			if (state != Default && time >= 1) Rebind();
		}
	}

	// Integrates AddForce with its mass and a linear drag, no gravity; isKinematic stops it.
	public class Rigidbody2D : Component {
		public float mass = 1, drag = 25;
		public bool isKinematic;
		Vector2 velocity, force;
		public void AddForce(Vector2 f) { force += f; }
		internal void Integrate(float dt) {
			if (!isKinematic) {
				velocity = (velocity + force * (dt / mass)) * (1 / (1 + drag * dt));
				transform.position = (Vector2)transform.position + velocity * dt;
			}
			force = new Vector2();
		}
	}

	public class Collision2D {
		// Placeholder colliders touch with centres this far apart.
		internal const float Reach = 0.7f;
		public GameObject gameObject { get; }
		internal Collision2D(GameObject other) { gameObject = other; }
	}
}
