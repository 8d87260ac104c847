/*
 * Declares a status-bearing result that also carries the loaded player statistics.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;

namespace Com.Google.Android.Gms.Games.Stats {
	public interface Stats_LoadPlayerStatsResult : Result {
		PlayerStats getPlayerStats();
	}
}
