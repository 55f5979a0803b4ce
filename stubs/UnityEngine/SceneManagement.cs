// Stand-in for Unity's scene management: scene files are not loaded here, so the host registers a
// builder for each scene name, and Application.LoadLevel runs it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

		public static void Register(string sceneName, Action build) => builders[sceneName] = build;
	}
}
