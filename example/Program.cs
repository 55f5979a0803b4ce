// The start: does the engine's part for one round of the Game scene and prints its outcome. The
// argument is the stage (0 Garage, 1 Tunnel, 2 Club); the player taps the good records for a while,
// then stops, so that the lives run out.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// TapSeconds counts from the end of the countdown and MaxSeconds from the start of the
	/// engine's clock, so the loop ends even if the game-over panel never shows.
	/// </summary>
	private const float TapSeconds = 120f, MaxSeconds = 600f;

	public static void Main(string[] args)
	{
		// A stage outside 0 to 2 throws at the stages lookup below.
		GlobalGame.level = args.Length > 0 ? int.Parse(args[0]) : 0;
		string[] stages = { "Garage", "Tunnel", "Club" };
		string[] bestKeys = { GlobalGame.PREF_SCORE_GARAGE, GlobalGame.PREF_SCORE_TUNNEL, GlobalGame.PREF_SCORE_CLUB };
		Console.WriteLine("Stage: " + stages[GlobalGame.level]);

		GameScene.Register();
		GameScene.Build();
		ManagerGame game = GameObject.Find("ManagerGame").GetComponent<ManagerGame>();
		GUIText countdown = game.GetComponent<GUIText>();
		string shown = countdown.text;
		// playStart stays -1 until the countdown text turns empty, and until then no taps or
		// reports are made.
		float playStart = -1f, nextReport = 0f;
		int lives = GlobalGame.LIFE;

		while (!game.gameOverPanel.activeSelf && Time.time < MaxSeconds)
		{
			Engine.Step();
			if (countdown.text != shown)
			{
				shown = countdown.text;
				Console.WriteLine(shown == "" ? "Go!" : "Countdown: " + shown);
				if (shown == "") playStart = nextReport = Time.time;
			}
			if (playStart < 0) continue;
			if (Time.time - playStart < TapSeconds) GameScene.TapGood();
			// A line is printed on each change of lives and otherwise every 10 seconds of game
			// time.
			if (GlobalGame.LIFE != lives || Time.time >= nextReport)
			{
				lives = GlobalGame.LIFE;
				nextReport = Time.time + 10f;
				Console.WriteLine($"{Time.time - playStart,5:0.0}s  crowd {GlobalGame.rave_indicator,4}  lives {lives}");
			}
		}

		Console.WriteLine("Game over");
		// These counts let the ad check below see only the calls made in the 3 seconds after game
		// over, which is 180 frames at 1/60 s each.
		int mobusiCalls = MobusiAdSDK.calls.Count, adMobCalls = InterstitialAd.calls.Count;
		Engine.Run(3f);

		Console.WriteLine();
		Console.WriteLine("Crowd peak: " + GlobalGame.max_ravers);
		Console.WriteLine($"Best saved for {stages[GlobalGame.level]}: {PlayerPrefs.GetInt(bestKeys[GlobalGame.level], 0)}");
		Console.WriteLine("Tunnel unlocked: " + (PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_TUNNEL, 0) > 0 ? "yes" : "no"));
		Console.WriteLine("Club unlocked: " + (PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_CLUB, 0) > 0 ? "yes" : "no"));
		(string board, long score) = Social.reportedScores.Last();
		Console.WriteLine($"Leaderboard {board}: {score}");
		// Contains("how") catches both "Show" and "showMobusiAd" entries and leaves out loads and
		// hides.
		string[] ads = MobusiAdSDK.calls.Skip(mobusiCalls).Concat(InterstitialAd.calls.Skip(adMobCalls)).Where(c => c.Contains("how")).ToArray();
		Console.WriteLine("Ad after game over: " + (ads.Length > 0 ? string.Join(", ", ads) : "none"));
	}
}
