// Stand-in for Play Games sign-in: only with an Account set; keeps leaderboards in memory, answers a frame later.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames;

public class PlayGamesPlatform : ISocialPlatform {
	public static bool DebugLogEnabled;
	public static string Account;
	public static Dictionary<string, long> best = new();
	bool signedIn;

	public static void Activate() => Social.Active = new PlayGamesPlatform();
	public void Authenticate(Action<bool> callback) => callback(signedIn = Account != null);

	public void ReportScore(long score, string board, Action<bool> callback) {
		if (signedIn) best[board] = Math.Max(score, best.GetValueOrDefault(board));
		UnityPlayer.timers.Add(new Timer(null, null, 0, () => callback(signedIn), Time.time));
	}
}
