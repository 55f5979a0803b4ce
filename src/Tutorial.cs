/*
 * Runs a two-step tap tutorial: small objects bounce through three positions on timed Invoke
 * loops, and Click accepts a tap only while the target object sits on its base position. Start
 * records each object's base position and builds two offset steps from it, then starts the first
 * arrow and record loops. A correct record tap cancels those loops and shows panel2 one second
 * later. Panel2 starts the arrow2 and bottle loops. A correct bottle tap cancels them and opens
 * panel2B. Panel2B leads to panel4, and panel4 or Close loads the "Game" scene.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	Vector3 posRaver1 = new Vector3(2.39f, -2.97f, -1f);
	Vector3 posRaver2 = new Vector3(-2.05f, -0.08f, -1f);
	Vector3 posRaverOut = new Vector3(-12.05f, -0.08f, -1f);

	Vector3 posArrow1, posArrow2, posArrow3;
	Vector3 posRecord1, posRecord2, posRecord3;
	Vector3 posBottle1, posBottle2, posBottle3;

	public GameObject arrow;
	public GameObject record;
	public GameObject dj;
	public GameObject arrow2;
	public GameObject bottle;
	public GameObject panel1, panel2B, panel2, panel3, panel4, raver, postClick;

	/// <summary>
	/// Set by the first correct record tap so further taps during the one-second wait before
	/// ShowPanel2 are treated as wrong.
	/// </summary>
	bool clickPannel;

	// Use this for initialization
	void Start () {
		posArrow1					= arrow.transform.position;
		// The arrow steps diagonally. An arrow at (0, 0) gives steps (0.5, 0.5) and (1, 1).
		posArrow2.x					= arrow.transform.position.x+0.5f;
		posArrow2.y					= arrow.transform.position.y+0.5f;
			
		posArrow3.x					= posArrow2.x+0.5f;
		posArrow3.y					= posArrow2.y+0.5f;

		// The z fields of these fields start at 0, so they are copied from the base position;
		// otherwise the == checks in MoveArrow would never match.
		posArrow2.z 				= posArrow1.z;
		posArrow3.z 				= posArrow1.z;

		posRecord1					= record.transform.position;
		posRecord2.x				= record.transform.position.x;
		posRecord2.y				= record.transform.position.y+0.5f;
			
		posRecord3.x				= posRecord2.x;
		posRecord3.y				= posRecord2.y+0.5f;

		posRecord2.z 				= posRecord1.z;
		posRecord3.z 			 	= posRecord1.z;
		// The record starts on the highest step, so its first MoveRecord call, after one second,
		// lowers it to posRecord2.
		record.transform.position = posRecord3;

		posBottle1					= bottle.transform.position;
		posBottle2.x				= bottle.transform.position.x;
		posBottle2.y				= bottle.transform.position.y+0.5f;

		posBottle3.x				= posBottle2.x;
		posBottle3.y				= posBottle2.y+0.5f;

		posBottle2.z 				= posBottle1.z;
		posBottle3.z 			 	= posBottle1.z;
		bottle.transform.position = posBottle3;

		Invoke("MoveArrow", 0.3f);
		Invoke("MoveRecord", 1f);
	}

	void MoveRecord(){
		// Cycles 3 → 2 → 1 → 3 at one step per second. The feedback effect spawns on arriving at
		// posRecord1, which is the only step where a panel tap succeeds.
		if (record.transform.position == posRecord1) {
			record.transform.position = posRecord3;
		} else if (record.transform.position == posRecord2) {
			record.transform.position = posRecord1;
			GameObject g = (GameObject)Instantiate(Resources.Load("Game/Prefab/FeedBack_normal"), record.transform.position, Quaternion.identity);
			Destroy(g, 1f);
		}else if(record.transform.position == posRecord3){
			record.transform.position = posRecord2;
		}

		// Reschedules itself, so the loop runs until CancelInvoke.
		Invoke("MoveRecord", 1f);
	}

	void MoveArrow(){
		if (arrow.transform.position == posArrow1) {
			arrow.transform.position = posArrow2;
		} else if (arrow.transform.position == posArrow2) {
			arrow.transform.position = posArrow3;
		}else if(arrow.transform.position == posArrow3){
			arrow.transform.position = posArrow1;
		}

		Invoke("MoveArrow", 0.3f);
	}

	void MoveBottle(){
		if(bottle.transform.position == posBottle1){
			bottle.transform.position = posBottle3;
		}
		else if(bottle.transform.position == posBottle2){
			bottle.transform.position = posBottle1;
			GameObject g = (GameObject)Instantiate(Resources.Load("Game/Prefab/FeedBack_normal"), bottle.transform.position, Quaternion.identity);
			Destroy(g, 1f);
		}
		else if(bottle.transform.position == posBottle3){
			bottle.transform.position = posBottle2;
		}

		Invoke("MoveBottle", 1f);
	}

	void MoveArrow2(){
		// Reuses the first arrow's three positions, so arrow2 moves only while it sits on one of
		// them.
		if(arrow2.transform.position == posArrow1){
			arrow2.transform.position = posArrow2;
		}
		else if(arrow2.transform.position == posArrow2){
			arrow2.transform.position = posArrow3;
		}
		else if(arrow2.transform.position == posArrow3){
			arrow2.transform.position = posArrow1;
		}

		Invoke("MoveArrow2", 0.3f);
	}

	public void Click(string sc){
		switch (sc) {
		case "panel":
			// The record rests on posRecord1 for one second out of every three, which is the tap
			// window.
			if (record.transform.position == posRecord1 && !clickPannel) {
				clickPannel = true;
				ManagerAudio.instance.PlayEffect (23);
				GameObject g = (GameObject)Instantiate (Resources.Load ("Game/Prefab/FeedBack_normal"), record.transform.position, Quaternion.identity);
				Destroy (g, 1f);
				// With no arguments this cancels every pending Invoke on this component, stopping
				// the record and arrow loops. ShowPanel2 is scheduled only afterwards, so it still
				// runs.
				CancelInvoke ();
				GameObject.Find("PreClick").SetActive(false);
				postClick.SetActive(true);
				Invoke ("ShowPanel2", 1f);
			} else {
				ManagerAudio.instance.PlayEffect (24);
				GameObject g = (GameObject)Instantiate (Resources.Load ("Game/Prefab/FeedBack_bad_normal"), record.transform.position, Quaternion.identity);
				Destroy (g, 1f);
			}
			break;
		case "panel2B":
			GameObject.Find("Understood").transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			ManagerAudio.instance.PlayEffect (23);
			panel2B.SetActive (false);
			panel4.SetActive (true);
			break;
		case "panel2":
			GameObject.Find("Understood").transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			ManagerAudio.instance.PlayEffect (23);
			panel2.SetActive (false);
			panel3.SetActive (true);

			// Starts the second exercise's loops, which run until the correct bottle tap.
			Invoke ("MoveArrow2", 0.3f);
			Invoke ("MoveBottle", 1f);

			dj.transform.localPosition = new Vector3 (0, 0, 0);
			raver.transform.position = posRaver2;
			raver.GetComponent<Animator>().SetTrigger("TutorialIn");
			break;
		case "panel3":
			// Same tap window as the record: one second on posBottle1 out of every three.
			if (bottle.transform.position == posBottle1) {
				ManagerAudio.instance.PlayEffect (23);
				GameObject g = (GameObject)Instantiate (Resources.Load ("Game/Prefab/FeedBack_normal"), bottle.transform.position, Quaternion.identity);
				Destroy (g, 1f);
				CancelInvoke ();
				dj.transform.localPosition = new Vector3 (-2, 0, 0);
				Destroy (raver);
				panel3.SetActive (false);
				panel2B.SetActive (true);
			} else {
				ManagerAudio.instance.PlayEffect (24);
				GameObject g = (GameObject)Instantiate (Resources.Load ("Game/Prefab/FeedBack_bad_normal"), bottle.transform.position, Quaternion.identity);
				Destroy (g, 1f);
			}
			break;
		case "panel4":
			GameObject.Find("letgo").transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			ManagerAudio.instance.PlayEffect (23);
			Application.LoadLevel ("Game");
			break;
		case "Close":
			ManagerAudio.instance.PlayEffect (4);
			Application.LoadLevel ("Game");
			break;
		}
	}

	/// <summary>
	/// Runs one second after the correct record tap.
	/// </summary>
	void ShowPanel2(){
		dj.transform.localPosition = new Vector3 (-2, 0, 0);
		panel2.SetActive (true);
		raver.transform.position = posRaver1;
		raver.GetComponent<Animator> ().SetTrigger ("TutorialOut");
		panel1.SetActive (false);
	}

}
