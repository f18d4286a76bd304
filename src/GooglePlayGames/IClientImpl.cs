/*
 * Internal platform hook that builds the platform configuration and token client, and loads player
 * stats for a native API client pointer, reporting a status code with them.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames {
	internal interface IClientImpl {
		PlatformConfiguration CreatePlatformConfiguration();
		TokenClient CreateTokenClient();
		void GetPlayerStats(IntPtr apiClient, Action<CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
	}
}
