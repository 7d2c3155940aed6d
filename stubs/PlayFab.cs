// Stand-in for PlayFab's SDK and server: not PlayFab. It holds the PlayStream types that the event
// models use, and the two client calls that the game makes, kept in memory for one local player.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.ClientModels;

namespace PlayFab.PlayStreamModels {

	public class PlayStreamEventBase { }

	public enum NewsStatus { }
	public enum MetricUnit { }
	public enum StatisticResetIntervalOption { }
	public enum PushNotificationPlatform { }
	public enum LoginIdentityProvider { }
}

namespace PlayFab.ClientModels {

	public class StatisticUpdate {
		public string StatisticName;
		public int Value;
	}

	public class UpdatePlayerStatisticsRequest {
		public List<StatisticUpdate> Statistics;
	}

	public class UpdatePlayerStatisticsResult { }

	public class GetLeaderboardRequest {
		public string StatisticName;
	}

	public class GetLeaderboardResult {
		public List<PlayerLeaderboardEntry> Leaderboard;
	}

	public class PlayerLeaderboardEntry {
		public string PlayFabId;
		public int StatValue;
		public int Position;
	}
}

namespace PlayFab {

	public class PlayFabError {
		public string ErrorMessage;
	}

	// Answers at once. There is no login, so no call fails.
	public static class PlayFabClientAPI {
		const string jogadorLocal = "local";
		// Statistic name -> player -> value.
		static Dictionary<string, Dictionary<string, int>> estatisticas = new Dictionary<string, Dictionary<string, int>> ();

		public static void UpdatePlayerStatistics (UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback) {
			foreach (StatisticUpdate s in request.Statistics) {
				if (!estatisticas.ContainsKey (s.StatisticName))
					estatisticas[s.StatisticName] = new Dictionary<string, int> ();
				estatisticas[s.StatisticName][jogadorLocal] = s.Value;
			}
			resultCallback (new UpdatePlayerStatisticsResult ());
		}

		// Highest first, positions from 0.
		public static void GetLeaderboard (GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback) {
			estatisticas.TryGetValue (request.StatisticName, out Dictionary<string, int> valores);
			List<PlayerLeaderboardEntry> lista = (valores ?? new Dictionary<string, int> ()).OrderByDescending (v => v.Value)
				.Select ((v, i) => new PlayerLeaderboardEntry { PlayFabId = v.Key, StatValue = v.Value, Position = i }).ToList ();
			resultCallback (new GetLeaderboardResult { Leaderboard = lista });
		}
	}
}
