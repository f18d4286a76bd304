/*
 * Internal source of the player's email and access token, and of an auth code or ID token for a
 * given server client ID.
 */
namespace GooglePlayGames {
	internal interface TokenClient {
		string GetEmail();
		string GetAccessToken();
		string GetAuthorizationCode(string serverClientId);
		string GetIdToken(string serverClientId);
	}
}
