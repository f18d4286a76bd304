/*
 * Saved-game client: a save is opened by filename, with conflicts settled automatically by a
 * strategy or manually through a conflict callback, and the metadata that comes back is then
 * passed to read, commit or delete calls. Every method but Delete reports its outcome
 * asynchronously through a callback with a status, so callers must wait for it before using the
 * metadata or data it carries. Listing all saves and a selection UI also hand back metadata the
 * same way.
 */
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.SavedGame {
	public interface ISavedGameClient {
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict, ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
		void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);
		void Delete(ISavedGameMetadata metadata);
	}
}
