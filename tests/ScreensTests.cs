/*
 * Builds the tutorial, records screen, audio manager and game-services calls in small scenes of
 * their own and checks each flow. TutorialScene builds only the audio part of the Game scene plus
 * a Tutorial whose arrows, panels and raver are plain objects wired by hand, then steps once so it
 * starts. Clicks are sent by name through Click. Preferences set beforehand, such as best scores,
 * sound state and play count, decide what each screen shows or reports.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 9 to 12: tutorial, records screen, sound, game services.
public class ScreensTests
{
	/// <summary>
	/// Makes a named panel, optionally with one named child, in the given active state.
	/// </summary>
	private static GameObject Panel(string name, bool active, string child = null)
	{
		GameObject panel = new GameObject(name);
		if (child != null) new GameObject(child).transform.parent = panel.transform;
		panel.SetActive(active);
		return panel;
	}

	private static Tutorial TutorialScene()
	{
		Play.Reset();
		GameScene.Register();
		GameScene.BuildAudio();
		Tutorial tutorial = new GameObject("Tutorial").AddComponent<Tutorial>();
		tutorial.arrow = new GameObject("Arrow");
		tutorial.arrow2 = new GameObject("Arrow2");
		tutorial.record = new GameObject("Record");
		tutorial.bottle = new GameObject("Bottle");
		tutorial.dj = new GameObject("Dj");
		tutorial.raver = new GameObject("Raver");
		tutorial.raver.AddComponent<Animator>();
		tutorial.panel1 = Panel("Panel1", true, "PreClick");
		tutorial.postClick = Panel("PostClick", false);
		tutorial.panel2 = Panel("Panel2", false, "Understood");
		tutorial.panel3 = Panel("Panel3", false);
		tutorial.panel2B = Panel("Panel2B", false, "Understood");
		tutorial.panel4 = Panel("Panel4", false, "letgo");
		Engine.Step();
		return tutorial;
	}

	[Fact]
	public void TutorialAcceptsTapsOnTheBeatAndLeadsToTheGame()
	{
		Tutorial tutorial = TutorialScene();
		// The first tap plays the effect24 clip. The tap 2.5 seconds later shows the post-click
		// panel, and 1.1 seconds after that the tutorial moves to panel 2 and the raver gets a
		// single TutorialOut trigger.
		tutorial.Click("panel");
		Assert.Equal("effect24", ManagerAudio.instance.audioSourceEffect.clip.name);
		Engine.Run(2.5f);
		tutorial.Click("panel");
		Assert.True(tutorial.postClick.activeSelf);
		Engine.Run(1.1f);
		Assert.True(tutorial.panel2.activeSelf && !tutorial.panel1.activeSelf);
		Assert.Equal("TutorialOut", tutorial.raver.GetComponent<Animator>().triggers.Single());
		tutorial.Click("panel2");
		Assert.True(tutorial.panel3.activeSelf);
		// An immediate tap on panel 3 does not advance it. Only the tap 2.5 seconds later does.
		tutorial.Click("panel3");
		Assert.True(tutorial.panel3.activeSelf);
		Engine.Run(2.5f);
		tutorial.Click("panel3");
		Assert.True(tutorial.panel2B.activeSelf && !tutorial.panel3.activeSelf);
		tutorial.Click("panel2B");
		Assert.True(tutorial.panel4.activeSelf);
		tutorial.Click("panel4");
		Engine.Step();
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialCloseGoesStraightToTheGame()
	{
		// Close skips every panel and queues the Game level, which loads on the next step.
		TutorialScene().Click("Close");
		Engine.Step();
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void RecordsScreenTogglesImagesAndRecordsWithUnlockHints()
	{
		Play.Reset();
		// A garage best of 120 is below 150, so the text shows that score and the hint for
		// unlocking the tunnel. doShow then toggles the images off and the level texts on.
		PlayerPrefs.SetInt(GlobalGame.PREF_SCORE_GARAGE, 120);
		DjRotate records = new GameObject("DjRotate").AddComponent<DjRotate>();
		records.image = new GameObject("Image");
		records.image1 = new GameObject("Image1");
		records.image2 = new GameObject("Image2");
		records.image3 = new GameObject("Image3");
		records.textMaxRavers = new GameObject("MaxRavers");
		records.textLevels = new GameObject("Levels");
		Text levels = records.textLevels.AddComponent<Text>();
		Engine.Step();
		Assert.True(records.image.activeSelf && !records.textLevels.activeSelf);
		Assert.Contains("Garage: 120 ravers", levels.text);
		Assert.Contains("Reach 150 ravers\nin Garage to unlock", levels.text);
		records.doShow();
		Assert.True(!records.image3.activeSelf && records.textLevels.activeSelf && records.textMaxRavers.activeSelf);
		// The text is rebuilt on the next step. With a tunnel best of 200, the club hint asks for
		// 400 in the tunnel, and a second doShow switches back.
		PlayerPrefs.SetInt(GlobalGame.PREF_SCORE_TUNNEL, 200);
		Engine.Step();
		Assert.Contains("Tunnel: 200 ravers\nClub: Reach 400 ravers\nin Tunnel to unlock", levels.text);
		records.doShow();
		Assert.True(records.image1.activeSelf && !records.textMaxRavers.activeSelf);
	}

	[Fact]
	public void SoundPreferenceGatesEffectsAndMusicAndTheManagerIsKept()
	{
		Play.Reset();
		// With sound OFF neither music nor effects start, and SetSoundStatus flips the preference
		// to ON.
		PlayerPrefs.SetString(GlobalGame.PREF_SOUND, "OFF");
		GameScene.Register();
		GameScene.Build();
		ManagerAudio audio = ManagerAudio.instance;
		audio.PlayMusic(1);
		audio.PlayEffect(3);
		Assert.False(audio.isPlaying() || audio.audioSourceEffect.isPlaying);
		audio.SetSoundStatus();
		Assert.Equal("ON", PlayerPrefs.GetString(GlobalGame.PREF_SOUND, ""));
		audio.PlayMusic(1);
		audio.PlayEffect(3);
		Assert.True(audio.isPlaying() && audio.audioSourceEffect.isPlaying);
		// Reloading the Game level must keep the same audio manager and leave only one.
		Application.LoadLevel("Game");
		Engine.Step();
		Assert.Same(audio, ManagerAudio.instance);
		Assert.Single(Object.FindObjectsOfType<ManagerAudio>());
	}

	[Fact]
	public void GameServicesSignInReportScoresAndShowBoards()
	{
		Play.Reset();
		GameServicesScript.login();
		Assert.True(Social.localUser.authenticated);
		GameServicesScript.submitScore(42);
		Assert.Equal(("LEADERBOARD_ID_PLACEHOLDER", 42L), Social.reportedScores.Single());
		GameServicesScript.showLeaderBoard();
		GameServicesScript.showAchievements();
		// showAchievements adds no PlayGames call, so the list holds just these two.
		Assert.Equal(new[] { "PlayGames Activate", "PlayGames ShowLeaderboardUI LEADERBOARD_ID_PLACEHOLDER" }, PlayGamesPlatform.calls);
	}

	[Theory]
	[InlineData(1, 0, 10, 200, "ACHIEVEMENT_ID_TUNNEL_PLACEHOLDER")]
	[InlineData(1, 1, 10, 200, "ACHIEVEMENT_ID_CLUB_PLACEHOLDER")]
	[InlineData(0, 0, 10, 200, "ACHIEVEMENT_ID_PLAY_10_PLACEHOLDER")]
	[InlineData(0, 0, 50, 200, "ACHIEVEMENT_ID_PLAY_50_PLACEHOLDER")]
	[InlineData(0, 0, 11, 250, "ACHIEVEMENT_ID_SCORE_200_PLACEHOLDER")]
	[InlineData(0, 0, 11, 199, null)]
	public void OnlyTheFirstMatchingAchievementIsReported(int tunnel, int club, int played, int garage, string achievement)
	{
		// The rows give the order in which conditions win: club before tunnel, either before play
		// counts, and play counts before the score. Play counts of exactly 10 and 50 match, 11
		// matches neither, and a garage best of 199 reports nothing.
		Play.Reset();
		PlayerPrefs.SetInt(GlobalGame.PREF_SCORE_TUNNEL, tunnel);
		PlayerPrefs.SetInt(GlobalGame.PREF_SCORE_CLUB, club);
		PlayerPrefs.SetInt(GlobalGame.PREF_TIMES_PLAY, played);
		PlayerPrefs.SetInt(GlobalGame.PREF_SCORE_GARAGE, garage);
		GameServicesScript.unlockAchievement();
		Assert.Equal(achievement == null ? new (string, double)[0] : new[] { (achievement, 100d) }, Social.reportedProgress);
	}

	[Fact]
	public void TenthGameOverReportsPlayed10()
	{
		Play.Start();
		// Nine earlier plays plus this game over make ten, which reports the Play 10 achievement
		// once.
		PlayerPrefs.SetInt(GlobalGame.PREF_TIMES_PLAY, 9);
		Play.LoseRound();
		Assert.Equal("ACHIEVEMENT_ID_PLAY_10_PLACEHOLDER", Social.reportedProgress.Single().achievement);
	}
}
