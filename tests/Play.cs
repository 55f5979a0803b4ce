using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and GlobalGame hold static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the Game scene as the example does, from a clean engine and fresh game statics.
public static class Play
{
	public static ManagerGame Game => (ManagerGame)ManagerGameBase.instance;
	public static ManageButtonsGameOver Buttons => Object.FindObjectsOfType<ManageButtonsGameOver>()[0];

	public static void Reset()
	{
		Engine.Reset();
		GlobalGame.LIFE = 5;
		GlobalGame.INITIAL_RAVERS = GlobalGame.NUM_INITIAL_RAVERS;
		GlobalGame.max_ravers = GlobalGame.rave_indicator = 0;
		GlobalGame.COUNT_DOWN = 5;
		GlobalGame.TIME = -1f;
		SDKIncentMobusi.urlOffer = SDKIncentMobusi.nameOffer = SDKIncentMobusi.imageOffer = null;
		SDKIncentMobusi.spriteIcon = null;
	}

	public static ManagerGame Start(int level = 0)
	{
		Reset();
		GlobalGame.level = level;
		GameScene.Register();
		GameScene.Build();
		Engine.Step();
		return Game;
	}

	// Steps until the countdown is over and the first record is on its way.
	public static void ToFirstSpawn()
	{
		while (Object.FindObjectsOfType<ManagerButtonV2>().Length == 0) Engine.Step();
	}

	// A record or item of that type on the left lane, that far above its hit point.
	public static ManagerButtonV2 Item(GlobalGame.ButtonTypes type, float height)
	{
		Game.SpawnItem(GlobalGame.leftStopPosition + new Vector3(0, height, 0), GlobalGame.leftStopPosition, (int)type);
		ManagerButtonV2 item = Object.FindObjectsOfType<ManagerButtonV2>().Last();
		Engine.Step();
		return item;
	}

	// Lets every record pass until the lives run out.
	public static void LoseRound()
	{
		while (!Game.gameOverPanel.activeSelf && Time.time < 600) Engine.Step();
	}

	public static int Crew => GameObject.FindGameObjectsWithTag("Crew").Length;
}
