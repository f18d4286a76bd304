/*
 * Event visibility states, numbered from 1, so the default value 0 matches neither.
 */
namespace GooglePlayGames.BasicApi.Events {
	public enum EventVisibility {
		Hidden = 1,
		Revealed = 2
	}
}
