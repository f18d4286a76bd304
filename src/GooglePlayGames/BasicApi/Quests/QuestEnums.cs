/*
 * Quest enums: milestone and quest states start at 1, while the accept and claim status codes use
 * 0 for success and share 1 to 4 for the same four errors.
 */
namespace GooglePlayGames.BasicApi.Quests {
	public enum MilestoneState {
		NotStarted = 1,
		NotCompleted = 2,
		CompletedNotClaimed = 3,
		Claimed = 4
	}

	public enum QuestAcceptStatus {
		Success = 0,
		BadInput = 1,
		InternalError = 2,
		NotAuthorized = 3,
		Timeout = 4,
		/// <summary>
		/// Codes 5 and 6 are specific to each status enum, so the same number means different
		/// things in accept and claim results.
		/// </summary>
		QuestNoLongerAvailable = 5,
		QuestNotStarted = 6
	}

	public enum QuestClaimMilestoneStatus {
		Success = 0,
		BadInput = 1,
		InternalError = 2,
		NotAuthorized = 3,
		Timeout = 4,
		MilestoneAlreadyClaimed = 5,
		MilestoneClaimFailed = 6
	}

	public enum QuestState {
		Upcoming = 1,
		Open = 2,
		Accepted = 3,
		Completed = 4,
		Expired = 5,
		Failed = 6
	}
}
