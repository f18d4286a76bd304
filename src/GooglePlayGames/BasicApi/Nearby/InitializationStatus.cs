/*
 * Outcomes of initialization: success as 0, otherwise a required version update or an internal
 * error.
 */
namespace GooglePlayGames.BasicApi.Nearby {
	public enum InitializationStatus {
		Success = 0,
		VersionUpdateRequired = 1,
		InternalError = 2
	}
}
