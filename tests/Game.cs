using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One run of the game through the host, on a save folder of its own.
public sealed class Game : IDisposable {
	public readonly string folder = Path.Combine(Path.GetTempPath(), "boxing-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Game(bool start = true) {
		Console.SetOut(output);
		AdColony.videosAvailable = true;
		CnControls.CnInputManager.axes.Clear();
		GooglePlayGames.PlayGamesPlatform.Instance.scores.Clear();
		GooglePlayGames.PlayGamesPlatform.Instance.achievements.Clear();
		if (start) Start();
	}

	public void Start() { Program.Start(folder); }

	// Feeds the lines to the host and returns what it printed.
	public string Do(params string[] lines) {
		output.GetStringBuilder().Clear();
		foreach (string line in lines) Program.Do(line);
		return output.ToString();
	}

	public DatosAGuardar Save() { return Read<DatosAGuardar>("data.dv"); }
	public DatosAGuardar2 Save2() { return Read<DatosAGuardar2>("data2.dv"); }

	T Read<T>(string file) {
		using (FileStream f = File.OpenRead(Path.Combine(folder, file)))
			return (T)new BinaryFormatter().Deserialize(f);
	}

	public void Write(string file, object data) {
		Directory.CreateDirectory(folder);
		using (FileStream f = File.Create(Path.Combine(folder, file)))
			new BinaryFormatter().Serialize(f, data);
	}

	public void Dispose() {
		Console.SetOut(console);
		Directory.Delete(folder, true);
	}
}
