// Stand-in for the Play Games sign-in service: sign-in always succeeds, and the achievements and
// leaderboard scores it is sent are kept in memory and printed when shown.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SocialPlatforms
{
	public static class PlayGamesService
	{
		public static bool signedIn;
		public static readonly List<string> achievements = new List<string>();
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		public static bool SignIn() { signedIn = true; Debug.Log("[play games] signed in"); return true; }
		public static void SignOut() { signedIn = false; Debug.Log("[play games] signed out"); }

		public static void UnlockAchievement(string id)
		{
			if (achievements.Contains(id)) return;
			achievements.Add(id);
			Debug.Log("[play games] achievement unlocked: " + id);
		}

		public static void ReportScore(string board, long score)
		{
			scores[board] = score;
			Debug.Log("[play games] score " + score + " sent to " + board);
		}

		public static void ShowLeaderboard() { Debug.Log("[play games] leaderboard: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value))); }
		public static void ShowAchievements() { Debug.Log("[play games] achievements: " + string.Join(", ", achievements)); }
	}
}
