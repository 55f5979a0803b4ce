/*
 * Plays rounds of the Game scene and checks the rules a round keeps: stage setup and countdown,
 * the tempo formula, the tap window per record type, the crowd and its globes, game over with
 * saved bests, unlocks and reports, and the DJ states. Most tests start through Play.Start, which
 * resets the shared statics, and move time with Engine.Step or Engine.Run. The asserted counts
 * follow from the starting crowd of 5 and the 5 lives.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1 to 5 and 13: round start, tempo, taps, crowd, game over, DJ.
public class RoundTests
{
	private static ManagerAudio Audio => ManagerAudio.instance;

	[Fact]
	public void RoundStartsWithStageSetupCountdownAndMusicThenRecords()
	{
		ManagerGame game = Play.Start(1);
		GUIText countdown = game.GetComponent<GUIText>();
		Assert.Equal("background", game.background.material.name);
		Assert.Equal("table", game.background_table.material.name);
		Assert.False(game.imageSkull.activeSelf || game.imageHen.activeSelf);
		Assert.True(game.imageCan.activeSelf && game.imageBomb.activeSelf);
		// The countdown text is recorded only when it changes, so each value appears once however
		// many frames pass. It goes from 5 down to 0, then blank by the time the first record
		// spawns.
		List<string> shown = new List<string> { countdown.text };
		while (Object.FindObjectsOfType<ManagerButtonV2>().Length == 0)
		{
			Engine.Step();
			if (countdown.text != shown.Last()) shown.Add(countdown.text);
		}
		Assert.Equal(new[] { "5", "4", "3", "2", "1", "0", "" }, shown);
		Assert.False(game.panelTutorial.activeSelf);
		// Music starts after the countdown and must be playing the stage's track 1.5 seconds
		// later.
		Engine.Run(1.5f);
		Assert.True(Audio.isPlaying());
		Assert.Equal("music2", Audio.audioSourceMusic.clip.name);
	}

	[Fact]
	public void TempoResumesFromTheTimeKeptByAContinue()
	{
		ManagerGame game = Play.Start();
		game.SetInterval(110);
		Assert.Equal(60f / 110f, GlobalGame.interval, 3);
		// Setting TIME as a continue would makes the clock resume from 40. After one second time
		// is about 41, so the interval is 60 / (41 / 1.1 + 40) ≈ 60 / 77.3 ≈ 0.78 seconds per
		// beat.
		GlobalGame.TIME = 40f;
		Engine.Run(1f);
		Assert.InRange(game.time, 40.9f, 41.1f);
		Assert.Equal(60f / (game.time / 1.1f + 40f), GlobalGame.interval, 3);
	}

	[Theory]
	[InlineData(0, 40f)]
	[InlineData(1, 90f)]
	[InlineData(2, 110f)]
	public void TempoGrowsWithTheSquareOfTimeFromTheStageBase(int level, float baseVelocity)
	{
		ManagerGame game = Play.Start(level);
		Engine.Run(10f);
		// Beats per minute are time squared over 25 plus the stage base. After 10 seconds on stage
		// 0 that is 100 / 25 + 40 = 44, an interval of about 1.36 seconds.
		Assert.Equal(60f / (game.time * game.time / 25f + baseVelocity), GlobalGame.interval, 3);
	}

	[Fact]
	public void TapInTheWindowScoresAndAMissedRecordCostsALife()
	{
		ManagerGame game = Play.Start();
		Animator dj = GameObject.Find("djObject").GetComponentInChildren<Animator>();
		Play.ToFirstSpawn();
		ManagerButtonV2 record = Object.FindObjectsOfType<ManagerButtonV2>()[0];
		while (record.transform.position.y > record.targetPosition.y + GlobalGame.space_Margin_Click) Engine.Step();
		record.gameObject.SendMessage("OnMouseDown");
		// A touch also arrives as a mouse event in the same frame: it counts once.
		record.gameObject.SendMessage("OnMouseDown");
		Engine.Step();
		Assert.True(record == null);
		Assert.Equal(6, GlobalGame.rave_indicator);
		Assert.Equal(6, GlobalGame.max_ravers);
		Assert.InRange(dj.integers["animation"], 2, 3);

		// A normal record placed right at its hit point is missed once half a second passes,
		// costing one life and the last life icon.
		Play.Item(GlobalGame.ButtonTypes.NORMAL, 0f);
		Engine.Run(0.5f);
		Assert.Equal(4, GlobalGame.LIFE);
		Assert.False(game.lifes[4].activeSelf);
		Assert.InRange(dj.integers["animation"], 0, 1);
	}

	[Theory]
	[InlineData(GlobalGame.ButtonTypes.NORMAL, 0.4f, 1, 5)]
	[InlineData(GlobalGame.ButtonTypes.ACID, 0.1f, 2, 5)]
	[InlineData(GlobalGame.ButtonTypes.SKULL, 0.1f, 5, 5)]
	[InlineData(GlobalGame.ButtonTypes.EVIL, 0.1f, 0, 4)]
	[InlineData(GlobalGame.ButtonTypes.BOMB, 0.1f, 0, 4)]
	[InlineData(GlobalGame.ButtonTypes.CAN, 0.5f, 0, 4)]
	public void TapScoresByTypeInsideTheWindowAndFailsAboveIt(GlobalGame.ButtonTypes type, float height, int ravers, int lives)
	{
		Play.Start();
		// Starting from a crowd of 0 makes each row's count the points for that one tap: 1, 2 or 5
		// for the good types. A failed tap leaves 0 and takes a life, and the can at 0.5 sits
		// above the window, so its tap fails.
		GlobalGame.rave_indicator = 0;
		Play.Item(type, height).gameObject.SendMessage("OnMouseDown");
		Assert.Equal(ravers, GlobalGame.rave_indicator);
		Assert.Equal(lives, GlobalGame.LIFE);
	}

	[Theory]
	[InlineData(GlobalGame.ButtonTypes.NORMAL, 4)]
	[InlineData(GlobalGame.ButtonTypes.ACID, 5)]
	[InlineData(GlobalGame.ButtonTypes.EVIL, 5)]
	public void OnlyAMissedNormalRecordCostsALife(GlobalGame.ButtonTypes type, int lives)
	{
		Play.Start();
		ManagerButtonV2 item = Play.Item(type, 0f);
		Engine.Run(0.5f);
		Assert.True(item == null);
		Assert.Equal(lives, GlobalGame.LIFE);
	}

	[Fact]
	public void CrowdWalksInOnHitsWithGlobesAndOutOnMisses()
	{
		Play.Start();
		Assert.Equal(5, Play.Crew);
		Assert.Equal(5, GlobalGame.rave_indicator);
		// Three hits raise the crowd from 5 to 8, yet after a second only one globe is on screen.
		// It is green, carries text and sits at local height 1.5.
		for (int i = 0; i < 3; i++) Play.Item(GlobalGame.ButtonTypes.NORMAL, 0.1f).gameObject.SendMessage("OnMouseDown");
		Engine.Run(1f);
		Assert.Equal(8, Play.Crew);
		CrewMember member = Object.FindObjectsOfType<CrewMember>()[0];
		Assert.True(member.transform.position == member.finalPosition);
		Globe globe = Object.FindObjectsOfType<Globe>().Single();
		Assert.True(globe.isGreen);
		Assert.False(string.IsNullOrEmpty(globe.transform.FindChild("Text").GetComponent<Text>().text));
		Assert.Equal(1.5f, globe.transform.localPosition.y);

		// A failed tap removes a crew member at once, and a red globe appears within 0.2 seconds.
		// 4.5 seconds later no globe is left.
		Play.Item(GlobalGame.ButtonTypes.EVIL, 0.1f).gameObject.SendMessage("OnMouseDown");
		Assert.Equal(7, GlobalGame.rave_indicator);
		Assert.Equal(7, Play.Crew);
		Engine.Run(0.2f);
		Assert.Contains(Object.FindObjectsOfType<Globe>(), g => !g.isGreen);
		Engine.Run(4.5f);
		Assert.Empty(Object.FindObjectsOfType<Globe>());
		Assert.Equal(7, Object.FindObjectsOfType<CrewMember>().Length);
	}

	[Fact]
	public void EachMissRemovesTheCrowdsShareOfOneLife()
	{
		Play.Start();
		// The loss is the crowd divided by the remaining lives. 100 / 5 = 20 gives 80, then with 4
		// lives left 80 / 4 = 20 gives 60.
		GlobalGame.rave_indicator = 100;
		Play.Item(GlobalGame.ButtonTypes.EVIL, 0.1f).gameObject.SendMessage("OnMouseDown");
		Assert.Equal(80, GlobalGame.rave_indicator);
		Play.Item(GlobalGame.ButtonTypes.EVIL, 0.1f).gameObject.SendMessage("OnMouseDown");
		Assert.Equal(60, GlobalGame.rave_indicator);
	}

	[Fact]
	public void GameOverRunsOnceSavesTheBestAndShowsAnInterstitial()
	{
		ManagerGame game = Play.Start();
		// The round ends with the starting crowd of 5, so 5 is the peak shown and saved as the
		// garage best on stage 0.
		Play.LoseRound();
		Assert.Equal("music0", Audio.audioSourceMusic.clip.name);
		Assert.Contains(MobusiAdSDK.calls, c => c.StartsWith("MobusiAds HideBanner"));
		Assert.Equal("5", game.maxRaversText.text);
		Assert.Equal(5, PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_GARAGE, 0));
		Assert.Equal(("LEADERBOARD_ID_PLACEHOLDER", 5L), Social.reportedScores.Single());
		Assert.Empty(Social.reportedProgress);
		// The interstitial waits: none at game over, one after 2.6 seconds. The 10 further seconds
		// check that game over ran only once.
		Assert.DoesNotContain(MobusiAdSDK.calls, c => c.Contains("showMobusiAd"));
		Engine.Run(2.6f);
		Assert.Contains(MobusiAdSDK.calls, c => c.Contains("showMobusiAd"));
		Engine.Run(10f);
		Assert.Empty(Object.FindObjectsOfType<ManagerButtonV2>());
		Assert.Single(FlurryManager.events, "Gameover_Show");
		Assert.Equal(1, PlayerPrefs.GetInt(GlobalGame.PREF_TIMES_PLAY, 0));
	}

	[Theory]
	[InlineData(500, 500)]
	[InlineData(3, 5)]
	public void GameOverOnlyRaisesTheStageBest(int best, int saved)
	{
		Play.Start(2);
		// Stage 2 keeps its best under the club key. A stored 500 beats the round's 5 and stays,
		// while a stored 3 is replaced by 5.
		PlayerPrefs.SetInt(GlobalGame.PREF_SCORE_CLUB, best);
		Play.LoseRound();
		Assert.Equal(saved, PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_CLUB, 0));
	}

	[Theory]
	[InlineData(150, 0, 0)]
	[InlineData(151, 1, 0)]
	[InlineData(401, 1, 1)]
	public void GameOverUnlocksTunnelAbove150AndClubAbove400(int peak, int tunnel, int club)
	{
		ManagerGame game = Play.Start();
		GlobalGame.max_ravers = peak;
		// With one life left, a single failed tap ends the round at once. A peak of 150 unlocks
		// nothing, 151 the tunnel and 401 both, and the panel names the highest stage unlocked.
		GlobalGame.LIFE = 1;
		game.FailClick(3, GlobalGame.ButtonTypes.NORMAL, new Vector3());
		Assert.Equal(tunnel, PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_TUNNEL, 0));
		Assert.Equal(club, PlayerPrefs.GetInt(GlobalGame.PREF_SCORE_CLUB, 0));
		Assert.Equal(peak > 150, game.unlockPanel.activeSelf);
		if (tunnel == 1)
		{
			Assert.Equal(club == 1 ? "unlocked_club" : "unlocked_tunnel", game.unlockPanel.transform.FindChild("Stage").GetComponent<Image>().sprite.name);
			Assert.Equal(club == 1 ? "THE CLUB" : "THE TUNNEL", game.unlockPanel.transform.FindChild("Btn_Yeah").FindChild("StageName").GetComponent<Text>().text);
		}
	}

	[Fact]
	public void DjShowsSuccessAndFailStates()
	{
		Play.Start();
		DjObject dj = Object.FindObjectsOfType<DjObject>()[0];
		dj.SuccessAnimation();
		Assert.InRange(dj.djAnimator.integers["animation"], 2, 3);
		dj.FailAnimation();
		Assert.InRange(dj.djAnimator.integers["animation"], 0, 1);
	}
}
