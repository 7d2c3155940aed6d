/*
 * Shared static session state for Facebook and PlayFab login and leaderboard loading, starting
 * empty and false.
 */
using UnityEngine;

public static class FacebookAndPlayFabInfo {
	
	public static string userPlayFabId = string.Empty;
	public static string userFacebookId = string.Empty;
	public static string userName = string.Empty;
	public static bool isLoggedOnPlayFab = false;
	public static bool leaderboardLoaded = false;
	public static bool leaderboardIsLoading = false;
	
}
