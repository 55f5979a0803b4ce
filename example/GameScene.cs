// The Game scene as Unity would load it from its scene file (scene files are not written here): the
// objects the scripts look up and the fields they read, and the prefabs they load through Resources.
// The example and the tests build it through this same code.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class GameScene
{
	/// <summary>
	/// The button types TapGood taps; TapGood casts each button's type to this enum and leaves any
	/// button whose type is not listed untapped.
	/// </summary>
	private static readonly GlobalGame.ButtonTypes[] GoodTypes =
	{
		GlobalGame.ButtonTypes.NORMAL, GlobalGame.ButtonTypes.ACID, GlobalGame.ButtonTypes.CAN, GlobalGame.ButtonTypes.DRINK,
		GlobalGame.ButtonTypes.JAGER, GlobalGame.ButtonTypes.KNOB, GlobalGame.ButtonTypes.SKULL,
	};

	// The prefabs, and the builder that LoadLevel("Game") runs.
	public static void Register()
	{
		// Each prefab is built once, given its components and registered under a Resources path,
		// so every copy made from it carries the same components.
		GameObject button = new GameObject("Button");
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<ManagerButtonV2>();
		Resources.Register("Game/Prefab/Button", button);
		// The five feedback prefabs carry only a SpriteRenderer.
		foreach (string name in new[] { "FeedBack", "FeedBack_normal", "FeedBack_Good", "FeedBack_bad_normal", "FeedBack_Bad" })
		{
			GameObject feedback = new GameObject(name);
			feedback.AddComponent<SpriteRenderer>();
			Resources.Register("Game/Prefab/" + name, feedback);
		}
		foreach (string name in GlobalGame.CREW_NAMES)
		{
			// The tag is set on the prefab, so every copy of a crew member carries the "Crew" tag.
			GameObject crew = new GameObject(name) { tag = "Crew" };
			crew.AddComponent<CrewMember>();
			Resources.Register("Game/Prefab/Crew/" + name, crew);
		}
		GameObject globe = new GameObject("Globe");
		globe.AddComponent<Globe>();
		globe.AddComponent<Animator>();
		// The Text sits on a child named "Text", not on the globe itself.
		Child(globe, "Text").AddComponent<Text>();
		Resources.Register("Game/Prefab/Globe", globe);
		// Build is only registered here, not run, so Register must be called before the Game scene
		// is loaded or that load has no builder.
		SceneManager.Register("Game", Build);
	}

	// ManagerAudio comes first in every scene; the first one is kept across scenes.
	public static void BuildAudio()
	{
		GameObject audio = new GameObject("ManagerAudio");
		ManagerAudio managerAudio = audio.AddComponent<ManagerAudio>();
		// Each clip is named by prefix and index, so this gives effect0 to effect24 at half a
		// second each, and the next line gives music0 to music4 at 180 seconds each.
		managerAudio.clips = Clips("effect", 25, 0.5f);
		managerAudio.clipsMusic = Clips("music", 5, 180f);
		managerAudio.audioSourceMusic = audio.AddComponent<AudioSource>();
		managerAudio.audioSourceEffect = audio.AddComponent<AudioSource>();
	}

	public static void Build()
	{
		BuildAudio();

		GameObject manager = new GameObject("ManagerGame");
		ManagerGame game = manager.AddComponent<ManagerGame>();
		manager.AddComponent<SpawnCrew>();
		manager.AddComponent<Beats>();
		manager.AddComponent<GUIText>();
		// Five life objects, named Life0 to Life4.
		game.lifes = new GameObject[5];
		for (int i = 0; i < game.lifes.Length; i++)
		{
			game.lifes[i] = new GameObject("Life" + i);
		}
		game.background = new GameObject("Background").AddComponent<MeshRenderer>();
		game.background_table = new GameObject("Table").AddComponent<MeshRenderer>();
		game.gameOverPanel = new GameObject("PanelGameOver");
		game.maxRaversText = Child(game.gameOverPanel, "MaxRavers").AddComponent<Text>();
		// The panel is hidden only after its child text exists, and GameObject.Find does not
		// return objects in an inactive hierarchy, so scripts can reach the text only through
		// maxRaversText.
		game.gameOverPanel.SetActive(false);
		game.unlockPanel = new GameObject("UnlockPanel");
		Child(game.unlockPanel, "Stage").AddComponent<Image>();
		// StageName is nested two levels down, under Btn_Yeah inside the unlock panel.
		Child(Child(game.unlockPanel, "Btn_Yeah"), "StageName").AddComponent<Text>();
		game.unlockPanel.SetActive(false);
		game.leftLight = new GameObject("LeftLight").AddComponent<Image>();
		game.rightLight = new GameObject("RightLight").AddComponent<Image>();
		game.score = new GameObject("Score").AddComponent<Text>();
		game.panelTutorial = new GameObject("PanelTutorial");
		game.imageCan = new GameObject("ImageCan");
		game.imageSkull = new GameObject("ImageSkull");
		game.imageBomb = new GameObject("ImageBomb");
		game.imageHen = new GameObject("ImageHen");

		GameObject mediation = new GameObject("Mediation");
		mediation.AddComponent<MobusiMediationLayer>();
		mediation.AddComponent<AdMobAds>();

		// Each reference object sits 5 units above its button at the same x, -1.5 on the left and
		// 1.5 on the right.
		new GameObject("ButtonLeftReference").transform.position = new Vector3(-1.5f, 5f, 0f);
		new GameObject("ButtonLeft").transform.position = new Vector3(-1.5f, 0f, 0f);
		new GameObject("ButtonRightReference").transform.position = new Vector3(1.5f, 5f, 0f);
		new GameObject("ButtonRight").transform.position = new Vector3(1.5f, 0f, 0f);

		GameObject dj = new GameObject("djObject");
		// The Animator is on the child "dj", not on djObject.
		dj.AddComponent<DjObject>().djAnimator = Child(dj, "dj").AddComponent<Animator>();

		ManageButtonsGameOver buttons = new GameObject("ButtonsGameOver").AddComponent<ManageButtonsGameOver>();
		// The game-over buttons get the same panel object that ManagerGame holds, so both work on
		// one panel.
		buttons.PanelGameOver = game.gameOverPanel;
		buttons.PanelContinue = new GameObject("PanelContinue");
		// PanelIncent is a child of PanelContinue, so hiding PanelContinue also hides the incent
		// panel.
		buttons.PanelIncent = Child(buttons.PanelContinue, "PanelIncent");
		buttons.PanelContinue.SetActive(false);
		buttons.buttonPause = new GameObject("ButtonPause");
		buttons.buttonPause.AddComponent<Image>();

		// The offer button stays hidden until an offer arrives.
		SDKIncentMobusi incent = new GameObject("SDKIncentMobusi").AddComponent<SDKIncentMobusi>();
		incent.botonApp = Child(buttons.PanelIncent, "Btn_Download");
		incent.icon = Child(incent.botonApp, "Image");
		incent.icon.AddComponent<Image>();
		incent.nameText = Child(incent.botonApp, "Name");
		incent.nameText.AddComponent<Text>();
		incent.botonApp.SetActive(false);
	}

	// Taps, as a player would, each good record or item that is inside the hit window.
	public static void TapGood()
	{
		// FindObjectsOfType returns only active objects, so buttons on inactive objects are
		// skipped.
		foreach (ManagerButtonV2 button in Object.FindObjectsOfType<ManagerButtonV2>())
		{
			// The hit window has only an upper bound: with a target y of 0 and a margin of 0.5, a
			// button at y 0.4 is tapped and one at 0.6 is not, and any button already below its
			// target is also tapped.
			if (System.Array.IndexOf(GoodTypes, (GlobalGame.ButtonTypes)button.type) >= 0
				&& button.transform.position.y <= button.targetPosition.y + GlobalGame.space_Margin_Click)
			{
				// SendMessage runs the OnMouseDown handler on the button's object, so the tap
				// takes the same path as a click.
				button.gameObject.SendMessage("OnMouseDown");
			}
		}
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		// The new object is parented after it is made, so its world position stays at the origin.
		child.transform.parent = parent.transform;
		return child;
	}

	private static AudioClip[] Clips(string name, int count, float length)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
		{
			clips[i] = new AudioClip { name = name + i, length = length };
		}
		return clips;
	}
}
