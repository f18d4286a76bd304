/*
 * Handler for a turn-based match, with a flag saying whether it should launch automatically.
 */
namespace GooglePlayGames.BasicApi.Multiplayer {
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
