/*
 * Leaderboard query options: public or social collection, top or player-centred start, and daily,
 * weekly or all-time span, each numbered from 1.
 */
namespace GooglePlayGames.BasicApi {
	public enum LeaderboardCollection {
		Public = 1,
		Social = 2
	}

	public enum LeaderboardStart {
		TopScores = 1,
		PlayerCentered = 2
	}

	public enum LeaderboardTimeSpan {
		Daily = 1,
		Weekly = 2,
		AllTime = 3
	}
}
