/*
 * Runs the timed item-spawning loop of a rhythm round. Start sets per-level roll thresholds, hides
 * item images that level cannot produce, and schedules a one-second countdown through Invoke. When
 * the countdown ends, music is scheduled and SpawnItems starts; it places one or two items through
 * SpawnItem and reschedules itself after GlobalGame.interval while LIFE stays above zero.
 * FixedUpdate recomputes that interval every physics step from elapsed time and level, so spawning
 * speeds up as the round goes on, and it copies GlobalGame.rave_indicator into the score text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ManagerGame : ManagerGameBase
{	
	int[] arrayGame;
	int arrayGamePos;

	public Text score;
	private float startTime;

	int stepsGarage = 0;
	/// <summary>
	/// Scripted opening for level 0: the first five spawns use these case values instead of a
	/// random one. 15 matches no case in SpawnItems, so that step spawns nothing and leaves both
	/// lights off.
	/// </summary>
	int[] firstSteps = new int[] { 1, 15, 2, 1, 3 };

	/// <summary>
	/// Thresholds set per level in Start and compared against a 0–99 roll in cases 11 and 12 of
	/// SpawnItems.
	/// </summary>
	int probAcid;
	int probCan;
	int probDrink;
	int probJager;
	int probKnob;
	int probSkull;
	int probFish;
	int probHen;
	int probBomb;
	int probShit;

	[HideInInspector]
	public float time;

	public GameObject panelTutorial;

	public GameObject imageCan;
	public GameObject imageSkull;
	public GameObject imageBomb;
	public GameObject imageHen;

	void Start() {
		base.Start();		

		// A level outside 0–2 leaves every threshold at 0, so cases 11 and 12 then spawn plain
		// items (type 0).
		switch (GlobalGame.level)
		{
			case 0:
				probAcid = 100;
				probCan = 150;
				probDrink = 150;
				probJager = 150;
				probKnob = 150;
				probSkull = 150;
				probFish = 150;
				probHen = 150;
				probBomb = 150;
				probShit = 100;

				// On level 0 an acid threshold of 100 beats every roll and a poo threshold of 100
				// does the same, so can, skull, bomb and hen never spawn and their images are
				// hidden.
				imageCan.SetActive(false);
				imageSkull.SetActive(false);
				imageBomb.SetActive(false);
				imageHen.SetActive(false);
				break;
			case 1:
				probAcid = 50;
				probCan = 100;
				probDrink = 150;
				probJager = 150;
				probKnob = 150;
				probSkull = 150;
				probFish = 150;
				probHen = 150;
				probBomb = 100;
				probShit = 50;

				// On level 1 the can and bomb thresholds already reach 100, so the skull and hen
				// branches can never win and those images are hidden.
				imageSkull.SetActive(false);
				imageHen.SetActive(false);
				break;
			case 2:		
				probAcid = 33;
				probCan = 66;
				probDrink = 150;
				probJager = 150;
				probKnob = 150;
				probSkull = 100;
				probFish = 150;
				probHen = 100;
				probBomb = 66;
				probShit = 33;
				break;
		}

		GlobalGame.time_Margin_Click = 0.4f;

		startTime = Time.time;

		// Invoke finds the method by its string name, so renaming DoCountDown stops the countdown
		// without a compile error.
		Invoke("DoCountDown", 1f);
	}

	void DoCountDown() {
		// Runs once per second. Starting from 5, the value restored below, it shows 4 down to 0
		// and the sixth call starts play.
		if (GlobalGame.COUNT_DOWN != 0)
		{
			GlobalGame.COUNT_DOWN -= 1;

			GetComponent<GUIText>().text = "" + GlobalGame.COUNT_DOWN;
			
			Invoke("DoCountDown", 1f);
		} 
		else
		{
			GetComponent<GUIText>().text = "";

			panelTutorial.SetActive(false);

			// Music starts one spawn interval after the first item, which SpawnItems places
			// immediately.
			Invoke("PlayMusic", GlobalGame.interval);

			GetArrayGame();
			SpawnItems();

			// Restarting the clock here makes the tempo curve in FixedUpdate begin when play
			// starts, so the countdown seconds do not raise the first spawn rate.
			startTime = Time.time;

			// COUNT_DOWN is shared global state, so it is reset here for the next round.
			GlobalGame.COUNT_DOWN = 5;
		}
	}

	void GetArrayGame() {
		arrayGame = Beats.beats[UnityEngine.Random.Range(0, Beats.beats.Count)];
		arrayGamePos = 0;
	}

	public void PlayMusic() {
		switch (GlobalGame.level) {
			case 0:
				ManagerAudio.instance.PlayMusic(1);
				break;
			case 1:
				ManagerAudio.instance.PlayMusic(2);
				break;
			case 2:
				ManagerAudio.instance.PlayMusic(3);
				break;
		}
	}

	public void SpawnItems() {
		leftLight.enabled = false;
		rightLight.enabled = false;

		// The integer Range excludes its upper bound, giving 0–12, one value per case below.
		int cur = UnityEngine.Random.Range(0, 13);

		if (stepsGarage < firstSteps.Length && GlobalGame.level == 0)
		{
			cur = firstSteps[stepsGarage];
			stepsGarage++;
		}

		// Cases 0–5 give one plain item on one side, 6–10 mix plain and evil items on one or both
		// sides, and 11–12 roll a special item for a random side.
		switch (cur) {
			case 0:
			case 1:				
			case 2:
				leftLight.enabled = true;
				SpawnItem(GlobalGame.leftStartPosition, GlobalGame.leftStopPosition, 0);
				break;
			case 3:
			case 4:
			case 5:
				rightLight.enabled = true;
				SpawnItem(GlobalGame.rightStartPosition, GlobalGame.rightStopPosition, 0);
				break;
			case 6:
				leftLight.enabled = true;
				rightLight.enabled = true;

				SpawnItem(GlobalGame.leftStartPosition, GlobalGame.leftStopPosition, 1);
				SpawnItem(GlobalGame.rightStartPosition, GlobalGame.rightStopPosition, 0);
				break;
			case 7:
				leftLight.enabled = true;
				rightLight.enabled = true;

				SpawnItem(GlobalGame.leftStartPosition, GlobalGame.leftStopPosition, 0);
				SpawnItem(GlobalGame.rightStartPosition, GlobalGame.rightStopPosition, 0);
				break;
			case 8:
				leftLight.enabled = true;
				SpawnItem(GlobalGame.leftStartPosition, GlobalGame.leftStopPosition, 1);				
				break;
			case 9:
				rightLight.enabled = true;
				SpawnItem(GlobalGame.rightStartPosition, GlobalGame.rightStopPosition, 1);
				break;
			case 10:
				leftLight.enabled = true;
				rightLight.enabled = true;

				SpawnItem(GlobalGame.leftStartPosition, GlobalGame.leftStopPosition, 1);
				SpawnItem(GlobalGame.rightStartPosition, GlobalGame.rightStopPosition, 1);
				break;

			case 11:
				int generatedAcid = UnityEngine.Random.Range(0, 100);

				int curAcid = 0;

				// On level 2 (33, 66, 100), rolls 0–32 give acid, 34–65 can and 67–99 skull. A
				// roll of exactly 33 or 66 meets no branch and gives a plain item.
				if (probAcid > generatedAcid) {
					curAcid = 2;
				} else if (probAcid < generatedAcid && generatedAcid < probCan) {
					curAcid = 3;
				} else if (probCan < generatedAcid && generatedAcid < probSkull) {
					curAcid = 7;
				}

				if (UnityEngine.Random.Range(0, 2) == 0)
				{
					leftLight.enabled = true;
					SpawnItem(GlobalGame.leftStartPosition, GlobalGame.leftStopPosition, curAcid);				
				}
				else
				{
					rightLight.enabled = true;
					SpawnItem(GlobalGame.rightStartPosition, GlobalGame.rightStopPosition, curAcid);				
				}
				break;

			case 12:
				int generated = UnityEngine.Random.Range(0, 100);

				int cur2 = 0;

				// On level 1 (50, 100), rolls 0–49 give poo and 51–99 bomb, and a roll of 50 gives
				// a plain item.
				if (probShit > generated) {
					cur2 = 11;
				} else if (probShit < generated && generated < probBomb) {
					cur2 = 8;
				} else if (probBomb < generated && generated < probHen) {
					cur2 = 10;
				}


				if (UnityEngine.Random.Range(0, 2) == 0)
				{
					leftLight.enabled = true;
					SpawnItem(GlobalGame.leftStartPosition, GlobalGame.leftStopPosition, cur2);				
				}
				else
				{
					rightLight.enabled = true;
					SpawnItem(GlobalGame.rightStartPosition, GlobalGame.rightStopPosition, cur2);				
				}
				break;
		}

		arrayGamePos++;

		// Once LIFE reaches 0 the chain stops, and this method does not restart it.
		if (GlobalGame.LIFE > 0)
		{
			Invoke("SpawnItems", GlobalGame.interval);
		}
	}

	void SpawnItemLeft() { 
		leftLight.enabled = true;
		SpawnItem(GlobalGame.leftStartPosition, GlobalGame.leftStopPosition, 0);
	}

	void SpawnItemRight() {
		rightLight.enabled = true;
		SpawnItem(GlobalGame.rightStartPosition, GlobalGame.rightStopPosition, 0);
	}

	public void SpawnItem(Vector3 startPosition, Vector3 targetposition, int type) {		
		// The clone's position is overwritten with startPosition at the end, so where it is
		// created here does not decide where it ends up.
		GameObject go1 = (GameObject)Instantiate(spriteVinyl, GlobalGame.rightStartPosition, Quaternion.identity);

		// Type 0 and any value above 11 keep the prefab's sprite. The same number is also stored
		// on ManagerButtonV2 below.
		switch (type) {
			case 0:
				break;
			case 1:
				go1.GetComponent<SpriteRenderer>().sprite = spriteEvil;
				break;	
			case 2:
				go1.GetComponent<SpriteRenderer>().sprite = spriteAcid;
				break;	
			case 3:
				go1.GetComponent<SpriteRenderer>().sprite = spriteCan;				
				break;
			case 4:
				go1.GetComponent<SpriteRenderer>().sprite = spriteDrink;
				break;
			case 5:
				go1.GetComponent<SpriteRenderer>().sprite = spriteJager;
				break;
			case 6:
				go1.GetComponent<SpriteRenderer>().sprite = spriteKnob;
				break;
			case 7:
				go1.GetComponent<SpriteRenderer>().sprite = spriteSkull;
				break;
			case 8:
				go1.GetComponent<SpriteRenderer>().sprite = spriteBomb;
				break;
			case 9:
				go1.GetComponent<SpriteRenderer>().sprite = spriteFish;
				break;
			case 10:
				go1.GetComponent<SpriteRenderer>().sprite = spriteChicken;
				break;
			case 11:
				go1.GetComponent<SpriteRenderer>().sprite = spritePoo;
				break;
		}

		go1.GetComponent<ManagerButtonV2>().type = type;

		go1.GetComponent<ManagerButtonV2>().targetPosition = targetposition;
		
		go1.transform.position = startPosition;		
	}
		
	void FixedUpdate() {		
		float velocity = GlobalGame.BPM;

		// A non-negative GlobalGame.TIME is added to elapsed time, which moves the round further
		// along the tempo curve.
		if (GlobalGame.TIME < 0)
		{
			time = (Time.time - startTime);
		}
		else
		{
			time = ((Time.time + GlobalGame.TIME) - startTime);
		}

		// Tempo in items per minute, by difficulty. Under 30 s it grows with time squared: at time
		// 10 on level 0, 10*10/25+40 = 44. Past 30 s it grows linearly; at exactly 30 neither
		// branch runs and velocity stays at its initial GlobalGame.BPM.
		switch (GlobalGame.level) {
			case 0:
				if (time < 30) {
					velocity = ((time * time) / 25) + 40;
				} else if (time > 30) {
					velocity = (time / 1.1f) + 40;
				}

				// The interval is seconds per item, 60/velocity: 44 per minute gives about 1.36 s
				// between spawns. At 29.9 s level 0 gives about 76, but at 30.1 s the linear
				// branch gives about 67.
				GlobalGame.interval = 1 / (velocity / 60);
				break;
			case 1:
				if (time < 30) {
					velocity = ((time * time) / 25) + 90;
				} else if (time > 30) {
					velocity = (time / 1.1f) + 90;
				}

				GlobalGame.interval = 1 / (velocity / 60);
				break;
			case 2:
				if (time < 30) {
					velocity = ((time * time) / 25) + 110;
				} else if (time > 30) {
					velocity = (time / 1.1f) + 110;
				}

				GlobalGame.interval = 1 / (velocity / 60);
				break;
		}

		// The score text shows rave_indicator, refreshed on every physics step.
		score.text = "" + GlobalGame.rave_indicator;
	}
}
