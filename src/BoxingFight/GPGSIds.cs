/*
 * Holds the string IDs handed to Google Play Games services for the game's achievements, events
 * and one leaderboard, plus the app's package name, as compile-time constants looked up by name.
 * The achievement names group into milestones for fights played, fights won and points reached.
 */
namespace BoxingFight {
	/// <summary>
	/// Because these are const, their values are copied into each calling assembly when it
	/// compiles, so changing one needs the callers rebuilt.
	/// </summary>
	public static class GPGSIds {
		/// <summary>
		/// The four event_ constants differ only in the words after event_; each is an opaque ID
		/// passed to the events API as is.
		/// </summary>
		public const string event_compra_boxeador_desde_boxeadores = "CgkIw4mxzaUcEAIQHA";
		public const string achievement_300_fights = "CgkIw4mxzaUcEAIQCQ";
		public const string achievement_1000_fights = "CgkIw4mxzaUcEAIQDA";
		public const string achievement_10_fights_won = "CgkIw4mxzaUcEAIQFw";
		public const string achievement_50_fights = "CgkIw4mxzaUcEAIQBA";
		public const string achievement_10000_points = "CgkIw4mxzaUcEAIQFQ";
		public const string achievement_1000_points = "CgkIw4mxzaUcEAIQEA";
		public const string achievement_1500_points = "CgkIw4mxzaUcEAIQEQ";
		public const string achievement_50_fights_won = "CgkIw4mxzaUcEAIQGA";
		public const string achievement_3000_points = "CgkIw4mxzaUcEAIQEw";
		/// <summary>
		/// The only leaderboard ID here, so every score submission that uses this class goes to
		/// this one board.
		/// </summary>
		public const string leaderboard_world_championship = "CgkIw4mxzaUcEAIQBw";
		public const string achievement_5_fights_won = "CgkIw4mxzaUcEAIQFg";
		public const string achievement_100_fights = "CgkIw4mxzaUcEAIQBg";
		/// <summary>
		/// Unlike its neighbours this is not a service ID but the application package name, kept
		/// with them.
		/// </summary>
		public const string package_name = "com.example.boxingfight";
		public const string achievement_750_fights = "CgkIw4mxzaUcEAIQCw";
		public const string achievement_100_fights_won = "CgkIw4mxzaUcEAIQGQ";
		public const string achievement_200_points = "CgkIw4mxzaUcEAIQGw";
		public const string achievement_25_fights = "CgkIw4mxzaUcEAIQAw";
		public const string achievement_5000_points = "CgkIw4mxzaUcEAIQFA";
		public const string achievement_150_fights = "CgkIw4mxzaUcEAIQCA";
		public const string achievement_500_fights = "CgkIw4mxzaUcEAIQCg";
		public const string achievement_75_fights = "CgkIw4mxzaUcEAIQBQ";
		public const string achievement_2000_points = "CgkIw4mxzaUcEAIQEg";
		public const string achievement_150_fights_won = "CgkIw4mxzaUcEAIQGg";
		public const string achievement_500_points = "CgkIw4mxzaUcEAIQDw";
		/// <summary>
		/// Members are not in numeric order; callers refer to them by name, so reordering or adding
		/// constants changes nothing for them.
		/// </summary>
		public const string achievement_first_fight = "CgkIw4mxzaUcEAIQAQ";
		public const string event_compra_ring_desde_2player = "CgkIw4mxzaUcEAIQHw";
		public const string event_compra_ring_desde_boxeadores = "CgkIw4mxzaUcEAIQHQ";
		public const string event_compra_boxeador_desde_2player = "CgkIw4mxzaUcEAIQHg";
		public const string achievement_10_fights = "CgkIw4mxzaUcEAIQAg";
	}
}
