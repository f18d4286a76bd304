/*
 * Status codes for saved-game requests and the select UI; successes are positive and errors
 * negative, but the same error name can carry a different number in each enum.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
	public enum SavedGameRequestStatus {
		Success = 1,
		TimeoutError = -1,
		InternalError = -2,
		AuthenticationError = -3,
		BadInputError = -4
	}

	public enum SelectUIStatus {
		SavedGameSelected = 1,
		UserClosedUI = 2,
		InternalError = -1,
		TimeoutError = -2,
		AuthenticationError = -3,
		BadInputError = -4
	}
}
