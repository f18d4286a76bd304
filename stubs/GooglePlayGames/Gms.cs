// Stand-in for the Android Play Games bindings' types that the game's interfaces name and no job
// calls.
namespace Com.Google.Android.Gms.Common.Api {
	public class Status { }
	public class GoogleApiClient { }
	public class PendingResult<R> where R : Result { }
}

namespace Com.Google.Android.Gms.Games.Stats {
	public class PlayerStats { }
	public class Stats_LoadPlayerStatsResultObject : Com.Google.Android.Gms.Common.Api.Result {
		public Com.Google.Android.Gms.Common.Api.Status getStatus() { return new Com.Google.Android.Gms.Common.Api.Status(); }
	}
}
