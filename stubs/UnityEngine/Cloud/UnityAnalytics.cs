// Stand-in for Unity Analytics: prints the events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Cloud.Analytics {
	public static class UnityAnalytics {
		public static void StartSDK(string projectId) { Record("StartSDK " + projectId); }
		public static void CustomEvent(string name, IDictionary<string, object> data) {
			Record(name + " " + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)));
		}
		/// <summary>
		/// Only printed here; Unity Analytics sends events to its service.
		/// </summary>
		static void Record(string line) { Console.WriteLine("Analytics " + line); }
	}
}
