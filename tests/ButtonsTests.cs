/*
 * Drives the game-over buttons after a real lost round, pressing each button by name through
 * pressedButton. LoseWithCrowd starts the Game scene, lets every record pass until the lives run
 * out, and then sets the peak crowd that a continue should carry into the next round.
 * AssertNewRoundWithCrowd checks what every way back into play must give: the Game level reloaded
 * with that crowd, 5 lives and the initial raver count.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// Job 6: the game-over buttons.
public class ButtonsTests
{
	private static GameObject DownloadButton => Play.Buttons.PanelIncent.transform.FindChild("Btn_Download").gameObject;

	private static void LoseWithCrowd(int peak)
	{
		Play.Start();
		Play.LoseRound();
		GlobalGame.max_ravers = peak;
	}

	private static void AssertNewRoundWithCrowd(int crowd)
	{
		// The first step performs the load queued by LoadLevel. The second runs the new scene once
		// before its state is read.
		Engine.Step();
		Assert.Equal("Game", Application.loadedLevelName);
		Engine.Step();
		Assert.Equal(crowd, GlobalGame.rave_indicator);
		Assert.Equal(crowd, Play.Crew);
		Assert.Equal(5, GlobalGame.LIFE);
		Assert.Equal(GlobalGame.NUM_INITIAL_RAVERS, GlobalGame.INITIAL_RAVERS);
	}

	[Fact]
	public void ContinueThenVideoPlaysARewardedVideoAndKeepsTheCrowd()
	{
		LoseWithCrowd(30);
		Play.Buttons.pressedButton("Continue");
		Assert.True(Play.Buttons.PanelContinue.activeSelf);
		// One frame passes with the continue panel open, and no ad may have been shown by then.
		// Only the Video button starts one.
		Engine.Step();
		Assert.DoesNotContain(Advertisement.calls, c => c.Contains("Show"));
		Play.Buttons.pressedButton("Video");
		Assert.Contains("UnityAds Show rewardedVideoZone", Advertisement.calls);
		Assert.False(Play.Buttons.PanelGameOver.activeSelf);
		AssertNewRoundWithCrowd(30);
	}

	[Fact]
	public void DownloadOpensTheOfferAndLeavingTheAppKeepsTheCrowd()
	{
		LoseWithCrowd(12);
		// The offer message packs link, icon and name separated by '#'. The button shows the name,
		// and OpenOffer receives the link as its second argument.
		GameObject.Find("SDKIncentMobusi").SendMessage("OFFER_RECEIVED", "http://offer#http://icon.png#Party App");
		Play.Buttons.pressedButton("Continue");
		Assert.Equal("Party App", DownloadButton.transform.FindChild("Name").GetComponent<Text>().text);
		Play.Buttons.pressedButton("Download");
		var call = AndroidJavaClass.staticCalls.Last();
		Assert.Equal(("OpenOffer", "http://offer"), (call.methodName, call.args[1]));
		// Losing focus after opening the offer counts as leaving the app, and that is expected to
		// start the new round.
		Play.Buttons.gameObject.SendMessage("OnApplicationFocus", false);
		AssertNewRoundWithCrowd(12);
	}

	[Fact]
	public void RetryGoesToStageSelectionAndCloseButtonsHideTheirPanels()
	{
		LoseWithCrowd(5);
		ManageButtonsGameOver buttons = Play.Buttons;
		// Each close button is tried from a freshly opened continue panel.
		foreach (string close in new[] { "CloseContinue", "CloseIncent" })
		{
			buttons.pressedButton("Continue");
			buttons.pressedButton(close);
			Assert.False(buttons.PanelContinue.activeSelf);
		}
		buttons.pressedButton("CloseUnlock");
		Assert.False(buttons.PanelGameOver.activeSelf);
		// A time kept for a continue must be cleared back to -1 by Retry.
		GlobalGame.TIME = 30f;
		buttons.pressedButton("Retry");
		Engine.Step();
		Assert.Equal("SelectionPlayer", Application.loadedLevelName);
		Assert.Equal(-1f, GlobalGame.TIME);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void NoAdsBuysTheLifetimeGoodOnlyWhenNotOwned(int balance, bool bought)
	{
		LoseWithCrowd(5);
		// A balance of 0 means the lifetime good is not owned, so only that row expects a
		// purchase. The click event is logged either way.
		StoreInventory.SetBalance("no_ads", balance);
		Play.Buttons.pressedButton("NoAds");
		Assert.Equal(bought, StoreInventory.calls.Contains("Store BuyItem no_ads: not paid"));
		Assert.Contains("Purchase_NoAds_Click", FlurryManager.events);
	}

	[Fact]
	public void PauseFreezesTimeUntilPressedAgain()
	{
		Play.Start();
		Image pause = Play.Buttons.buttonPause.GetComponent<Image>();
		Play.Buttons.pressedButton("Pause");
		float time = Time.time;
		// Two paused seconds leave both the clock and the countdown at 5.
		Engine.Run(2f);
		Assert.Equal(time, Time.time);
		Assert.Equal("5", Play.Game.GetComponent<GUIText>().text);
		Assert.Equal("btn_pause_play", pause.sprite.name);
		Play.Buttons.pressedButton("Pause");
		Engine.Run(1.1f);
		Assert.Equal("4", Play.Game.GetComponent<GUIText>().text);
		Assert.Equal("btn_pause_stop", pause.sprite.name);
	}
}
