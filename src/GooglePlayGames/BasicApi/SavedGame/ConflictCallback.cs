/*
 * Manual save-conflict handling: the callback gets both conflicting versions' metadata and data
 * plus a resolver whose ChooseMetadata picks one; the strategy enum lists automatic choices.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
	public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);

	public enum ConflictResolutionStrategy {
		UseLongestPlaytime = 0,
		UseOriginal = 1,
		UseUnmerged = 2
	}

	public interface IConflictResolver {
		void ChooseMetadata(ISavedGameMetadata chosenMetadata);
	}
}
