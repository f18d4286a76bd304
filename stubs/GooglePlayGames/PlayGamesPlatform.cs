// Stand-in for the Google Play Games sign-in service and its leaderboard, achievements and events:
// sign-in succeeds as a local player; scores, achievements and events are kept in memory and the
// UIs print them.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesLocalUser : ILocalUser {
		public class PlayerStats { }
		public bool authenticated { get; internal set; }
		public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
	}

	public class PlayGamesPlatform : ISocialPlatform {
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly HashSet<string> achievements = new HashSet<string>();
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

		public static PlayGamesPlatform Activate() { UnityEngine.Social.Active = Instance; return Instance; }
		public ILocalUser localUser => user;
		public EventsClient Events { get; } = new EventsClient();
		public RealTimeClient RealTime { get; } = new RealTimeClient();

		/// <summary>
		/// The silent flag is ignored and sign-in always succeeds here. The real Play Games sign-in
		/// can fail, or need the user to act.
		/// </summary>
		public void Authenticate(Action<bool> callback, bool silent) { user.Authenticate(callback); }
		public void SignOut() { user.authenticated = false; }

		// A leaderboard keeps each board's best score.
		public void ReportScore(long score, string board, Action<bool> callback) {
			if (user.authenticated) scores[board] = Math.Max(score, scores.TryGetValue(board, out long best) ? best : 0);
			callback(user.authenticated);
		}
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (user.authenticated && progress >= 100) achievements.Add(achievementID);
			callback(user.authenticated);
		}
		/// <summary>
		/// Prints the board's best score instead of opening the Play Games leaderboard screen.
		/// </summary>
		public void ShowLeaderboardUI(string board) {
			Console.WriteLine("Leaderboard " + board + ": " + (scores.TryGetValue(board, out long best) ? best.ToString() : "no score"));
		}
		public void ShowAchievementsUI() {
			Console.WriteLine("Achievements: " + string.Join(", ", achievements.OrderBy(a => a)));
		}
	}

	public class EventsClient : IEventsClient {
		class Event : IEvent {
			public string Id { get; set; }
			public ulong CurrentCount { get; set; }
		}
		readonly Dictionary<string, Event> events = new Dictionary<string, Event>();

		public void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback) {
			callback(ResponseStatus.Success, events.Values.Cast<IEvent>().ToList());
		}
		public void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback) {
			callback(events.TryGetValue(eventId, out Event e) ? ResponseStatus.Success : ResponseStatus.InternalError, e);
		}
		public void IncrementEvent(string eventId, uint stepsToIncrement) {
			if (!events.TryGetValue(eventId, out Event e)) events[eventId] = e = new Event { Id = eventId };
			e.CurrentCount += stepsToIncrement;
			Console.WriteLine("Event " + eventId + " = " + e.CurrentCount);
		}
	}
}

namespace GooglePlayGames.BasicApi {
	public enum ResponseStatus { Success = 1, InternalError = -2 }
	public enum CommonStatusCodes { Success = 0 }
}

namespace GooglePlayGames.BasicApi.Events {
	public interface IEvent {
		string Id { get; }
		ulong CurrentCount { get; }
	}
}

namespace GooglePlayGames.Native.PInvoke {
	public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi.Nearby {
	public struct EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.SavedGame {
	public struct SavedGameMetadataUpdate { }
}
