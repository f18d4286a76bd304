// Stand-in for the AdColony video ad service: after Configure a rewarded video is available (a test
// may turn that off); ShowV4VC plays it and reports success to OnV4VCResult.
using System;

public static class AdColony {
	public delegate void V4VCResultDelegate(bool success, string name, int amount);
	public static V4VCResultDelegate OnV4VCResult;
	public static bool videosAvailable = true;
	static bool configured;

	public static void Configure(string version, string appId, params string[] zoneIds) { configured = true; }
	public static bool IsV4VCAvailable(string zoneId) { return configured && videosAvailable; }
	public static void ShowV4VC(bool popup, string zoneId) {
		if (!IsV4VCAvailable(zoneId)) return;
		Console.WriteLine("AdColony video " + zoneId);
		OnV4VCResult?.Invoke(true, "reward", 1);
	}
}
