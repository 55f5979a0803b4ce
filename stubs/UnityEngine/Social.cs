// Stand-in for Unity's Social API on its local platform: sign-in succeeds, reports are kept for the
// host and answer true, and the UI calls write a line.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		public static readonly List<(string board, long score)> reportedScores = new List<(string, long)>();
		public static readonly List<(string achievement, double progress)> reportedProgress = new List<(string, double)>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			reportedScores.Add((board, score));
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			reportedProgress.Add((achievementID, progress));
			callback(true);
		}

		public static void ShowAchievementsUI() => Console.WriteLine("Social: achievements shown");

		internal static void Reset()
		{
			localUser.authenticated = false;
			reportedScores.Clear();
			reportedProgress.Clear();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public sealed class LocalUser
	{
		public bool authenticated { get; internal set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}
}
