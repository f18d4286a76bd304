// Stand-in for the CN Controls joystick: GetAxis returns the values the host holds.
using System.Collections.Generic;

namespace CnControls {
	public static class CnInputManager {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
	}
}
