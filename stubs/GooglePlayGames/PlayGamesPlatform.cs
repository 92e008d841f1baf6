// Stand-in for the Play Games plug-in's platform: no service is reached. Activate makes it the
// Social platform; it signs in at once and keeps reported scores in memory, under their board.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		readonly Dictionary<string, long> classifiche = new Dictionary<string, long>();
		bool autenticato;

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Activate() {
			PlayGamesPlatform p = new PlayGamesPlatform();
			Social.Active = p;
			return p;
		}

		public ILocalUser localUser => this;

		public void Authenticate(Action<bool> callback) {
			autenticato = true;
			Console.WriteLine("[play games] signed in");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			if (autenticato) classifiche[board] = score;
			callback(autenticato);
		}

		public void ShowAchievementsUI() => Console.WriteLine("[play games] achievements shown");

		public void ShowLeaderboardUI() {
			foreach (KeyValuePair<string, long> c in classifiche)
				Console.WriteLine("[play games] leaderboard " + c.Key + ": " + c.Value);
		}
	}
}
