// Stand-in for the RetroPixel camera effect: a component whose enabled flag is the filter's state.
namespace AlpacaSound {
	public class RetroPixel : UnityEngine.Behaviour { }
}
