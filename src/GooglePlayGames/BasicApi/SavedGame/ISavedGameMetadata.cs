/*
 * Read-only view of a saved game: open flag, filename, description, cover image URL, total play
 * time and last-modified time.
 */
using System;

namespace GooglePlayGames.BasicApi.SavedGame {
	public interface ISavedGameMetadata {
		bool IsOpen { get; }
		string Filename { get; }
		string Description { get; }
		string CoverImageURL { get; }
		TimeSpan TotalTimePlayed { get; }
		DateTime LastModifiedTimestamp { get; }
	}
}
