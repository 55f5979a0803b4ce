// Stand-in for the Google Play Games plugin (sign-in is not rebuilt): Social keeps working on the
// engine's local platform; the leaderboard UI call is kept and writes a line.
using System.Collections.Generic;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		public static readonly List<string> calls = new List<string>();

		public static bool DebugLogEnabled { get; set; }

		public static void Activate() => StandIns.Keep(calls, "PlayGames Activate");

		public void ShowLeaderboardUI(string leaderboardId) => StandIns.Keep(calls, "PlayGames ShowLeaderboardUI " + leaderboardId);
	}
}
