using UnityEngine;

public class ManagerButtonV2 : MonoBehaviour {

	private float startTime;

	public Vector3 targetPosition;

	public float speed = 0.5f;

	public int type = 0;					//Type of button: NORMAL, EVIL, ACID, CAN, DRINK, JAGER, KNOB, SKULL, BOMB, FISH, CHICKEN, POO

	private bool tapped;					//A touch and the mouse event simulated from it count once

	/**
	 * Define:
	 * 0: Normal
	 * 1: Evil
	 * 2: Acid
	 * 3: Can
	 * 4: Drink
	 * 5: Jager
	 * 6: Knob
	 * 7: Skull
	 * 8: Bomb
	 * 9: Fish
	 * 10: Chicken
	 * 11: Poo
	 */


	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}

	void Update(){
		foreach (Touch touch in Input.touches){
			if (touch.phase == TouchPhase.Began){
				RaycastHit hitInfo = new RaycastHit();
				bool hit = Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out hitInfo);
				if (hit){
					if (hitInfo.collider.gameObject == gameObject){
						CheckButtonPosition ();
					}
				}
			}
		}

		// Move Button
		if (Time.timeScale == 1) {
			// The allowed step grows with elapsed time, so the button speeds up. With interval
			// 0.5, after 2 s the step is 2 / 4 = 0.5 units per frame.
			float distCovered = (Time.time - startTime) / (GlobalGame.interval * 8);
			transform.localPosition = Vector3.MoveTowards (transform.position, targetPosition, distCovered);
		}

		// Time for destroy and broken clock
		if (transform.position.y == targetPosition.y) {
			// Scheduled again on each frame the button rests at the target. The first call to run
			// destroys the button.
			Invoke ("CheckButtonFail", GlobalGame.time_Margin_Click);
		}
	}

	void OnMouseDown(){
		CheckButtonPosition ();
	}

	/**
	 * Check button if not destroy manually in time margin click
	 */
	void CheckButtonFail(){
		switch (type) {
			// Only a missed NORMAL button costs points (3). Letting any other type pass costs 0.
			case 0: DestroyButtonAndFail(3, GlobalGame.ButtonTypes.NORMAL); break;
			case 1: DestroyButtonAndFail(0, GlobalGame.ButtonTypes.EVIL); break;
			case 2: DestroyButtonAndFail(0, GlobalGame.ButtonTypes.ACID); break;
			case 3: DestroyButtonAndFail(0, GlobalGame.ButtonTypes.CAN); break;
			case 4: DestroyButtonAndFail(0, GlobalGame.ButtonTypes.DRINK); break;
			case 5: DestroyButtonAndFail(0, GlobalGame.ButtonTypes.JAGER); break;
			case 6: DestroyButtonAndFail(0, GlobalGame.ButtonTypes.KNOB); break;
			case 7: DestroyButtonAndFail(0, GlobalGame.ButtonTypes.SKULL); break;
			case 8: DestroyButtonAndFail(0, GlobalGame.ButtonTypes.BOMB); break;
			case 9: DestroyButtonAndFail(0, GlobalGame.ButtonTypes.FISH); break;
			case 10: DestroyButtonAndFail(0, GlobalGame.ButtonTypes.CHICKEN); break;
			case 11: DestroyButtonAndFail(0, GlobalGame.ButtonTypes.POO); break;
		}
	}

	/**
	 * If touch area check position if in area margin click or margin heaven.
	 * If in area margin click test if succes or fail and define in negative/positive points
	 * If in area margin heaven change negative/positive points 
	 */ 
	void CheckButtonPosition(){
		if (tapped) return;
		tapped = true;
		// The window is everything at or below margin above the target, including below it.
		if (transform.position.y <= targetPosition.y + GlobalGame.space_Margin_Click) {
			switch(type){
				case 0: DestroyButtonAndSuccess(1, GlobalGame.ButtonTypes.NORMAL); break;
				// Types 1 and 8-11 are penalised when tapped, not when missed.
				case 1: DestroyButtonAndFail(5, GlobalGame.ButtonTypes.EVIL); break;
				case 2: DestroyButtonAndSuccess(2, GlobalGame.ButtonTypes.ACID); break;
				case 3: DestroyButtonAndSuccess(2, GlobalGame.ButtonTypes.CAN); break;
				case 4: DestroyButtonAndSuccess(2, GlobalGame.ButtonTypes.DRINK); break;
				case 5: DestroyButtonAndSuccess(2, GlobalGame.ButtonTypes.JAGER); break;
				case 6: DestroyButtonAndSuccess(2, GlobalGame.ButtonTypes.KNOB); break;
				case 7: DestroyButtonAndSuccess(5, GlobalGame.ButtonTypes.SKULL); break;
				case 8: DestroyButtonAndFail(5, GlobalGame.ButtonTypes.BOMB); break;
				case 9: DestroyButtonAndFail(5, GlobalGame.ButtonTypes.FISH); break;
				case 10: DestroyButtonAndFail(5, GlobalGame.ButtonTypes.CHICKEN); break;
				case 11: DestroyButtonAndFail(5, GlobalGame.ButtonTypes.POO); break;
			}
		} else {
			// A tap above the window always counts as an EVIL fail worth 5, whatever the type.
			DestroyButtonAndFail(5, GlobalGame.ButtonTypes.EVIL);
		}
	}

	/**
	 * Destroy this button and call method in ManagerGameBase FailClick
	 * Fail start with number of points
	 */
	void DestroyButtonAndFail(int n, GlobalGame.ButtonTypes type){
		ManagerGameBase.instance.FailClick (n, type, targetPosition);
		Destroy (gameObject);
	}

	/**
	 * Destroy this button and call method in ManagerGameBase Succes
	 * Success is start in 1 and change is with type button
	 */
	void DestroyButtonAndSuccess(int n, GlobalGame.ButtonTypes type){
		// The first value is the height above the target: 0 at the target, up to
		// space_Margin_Click at the window top.
		ManagerGameBase.instance.SuccessClick (transform.position.y - targetPosition.y, n, targetPosition, type);
		Destroy (gameObject);
	}
}
