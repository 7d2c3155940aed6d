/*
 * Sends the score to PlayFab as the "pontuacao" statistic and loads that statistic's leaderboard
 * into a list, keeping the load state in FacebookAndPlayFabInfo flags. Other code reaches the
 * component through the static instance, which Awake sets.
 */
using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// The game's calls to PlayFab: the score statistic and its leaderboard.
/// </summary>
public class FacebookAndPlayFabFunctions : MonoBehaviour {

	public static FacebookAndPlayFabFunctions instance;

	const string estatistica = "pontuacao";

	// The entries for the leaderboard panel.
	public List<PlayerLeaderboardEntry> leaderboard = new List<PlayerLeaderboardEntry> ();

	void Awake () {
		instance = this;
	}

	public void LoadLeaderBoard () {
		// Set before the request, and cleared by both callbacks, so it is true only while a reply
		// is pending.
		FacebookAndPlayFabInfo.leaderboardIsLoading = true;
		PlayFabClientAPI.GetLeaderboard (new GetLeaderboardRequest { StatisticName = estatistica }, resultado => {
			leaderboard = resultado.Leaderboard;
			FacebookAndPlayFabInfo.leaderboardLoaded = true;
			FacebookAndPlayFabInfo.leaderboardIsLoading = false;
		}, erro => {
			FacebookAndPlayFabInfo.leaderboardIsLoading = false;
			Debug.Log (erro.ErrorMessage);
		});
	}

	public void UpdateScore (int pontuacao) {
		UpdatePlayerStatisticsRequest pedido = new UpdatePlayerStatisticsRequest {
			Statistics = new List<StatisticUpdate> { new StatisticUpdate { StatisticName = estatistica, Value = pontuacao } }
		};
		// Success is ignored; an error is only logged.
		PlayFabClientAPI.UpdatePlayerStatistics (pedido, resultado => { }, erro => Debug.Log (erro.ErrorMessage));
	}
}
