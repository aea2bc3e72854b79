using UnityEngine;
using System.Collections;

/// <summary>
/// Runs a round through these states: PRE_GAME → GAME → SUCCESS or GAME_OVER. CONFIRM_QUIT pauses
/// the round. level is static, so it carries over between scene loads.
/// </summary>
public class Truck : MonoBehaviour {
	public GameObject busControl;
	public GUISkin skin;
	
	public GUIText textLevel;
	
	public Transform level1;
	public Transform level2;
	public Transform level3;
	public Transform level4;
	public Transform level5;
	public Transform level6;
	public Transform level7;
	public Transform level8;
	public Transform level9;
	public Transform level10;
	
	private const int PRE_GAME = 0;
	private const int GAME = 1;
	private const int SUCCESS = 2;
	/// <summary>
	/// The state values are not consecutive (3 is unused).
	/// </summary>
	private const int GAME_OVER = 4;
	private const int CONFIRM_QUIT = 5;
	/// <summary>
	/// The round lasts 180 seconds.
	/// </summary>
	private const float MAXTIME = 180f;
	
	/// <summary>
	/// Static, so progress survives reloading the Level scene but resets when the app restarts.
	/// </summary>
	public static int level = 0;
	
	private int state;
	private Rect rect;
	private Rect addTimeRect;
	private Rect timerRect;
	private string objLine1;
	private string objLine2;
	private string objLine3;
	private string objLine4;
	private string currentTime;
	private bool hitBarrier;
	private float timeLeft = MAXTIME;
	private Vector3 startPos;
	
	private int internalLevel;
	

	
	// Use this for initialization
	void Start () {
		float boxWidth = Screen.width * .8f;
		float boxHeight = Screen.height * .7f;
		// A 200×60 timer label, centred horizontally and a third of the way down the screen.
		timerRect = new Rect(Screen.width/2 - 100,Screen.height/3,200,60);
		// A dialog box taking 80% of the width and 70% of the height, centred; for 1280×720 this
		// is 1024×504 at (128,108).
		rect = new Rect((Screen.width/2)-(boxWidth/2), (Screen.height/2)-(boxHeight/2), boxWidth, boxHeight);
		// level counts from 0 and is shown counting from 1.
		textLevel.text = "LEVEL: " + (level+1);
		
		// The ten start transforms repeat in a cycle: level 10 uses level1 again, and level 23
		// uses level4.
		internalLevel = level % 10;
		
		switch(internalLevel)
		{
		case 0:
			startPos = level1.position;
			transform.rotation = level1.rotation;
		break;
		case 1:
			startPos = level2.position;
			transform.rotation = level2.rotation;
		break;
		case 2:
			startPos = level3.position;
			transform.rotation = level3.rotation;
		break;
		case 3:
			startPos = level4.position;
			transform.rotation = level4.rotation;
		break;
		case 4:
			startPos = level5.position;
			transform.rotation = level5.rotation;
		break;
		case 5:
			startPos = level6.position;
			transform.rotation = level6.rotation;
		break;
		case 6:
			startPos = level7.position;
			transform.rotation = level7.rotation;
		break;
		case 7:
			startPos = level8.position;
			transform.rotation = level8.rotation;
		break;
		case 8:
			startPos = level9.position;
			transform.rotation = level9.rotation;
		break;
		case 9:
			startPos = level10.position;
			transform.rotation = level10.rotation;
		break;
		}
		transform.position = startPos;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// The timer only runs while the round is being played.
		if(state == GAME){
			timeLeft -= Time.deltaTime;
			// The {0:0} format rounds to whole seconds, so 0.4 shows as "0 secs".
			currentTime = string.Format("{0:0} secs", timeLeft );
			if(timeLeft <= 0){
				// Clamped to 0 so the GAME_OVER screen can tell a timeout from a barrier hit.
				timeLeft = 0;
				state = GAME_OVER;
			}
		}
		// The back key pauses the round and asks before leaving it.
		if(state == GAME && Input.GetKeyDown(KeyCode.Escape)){
			Time.timeScale = 0;
			state = CONFIRM_QUIT;
		}
	}
	
	void OnGUI(){
		GUI.skin = skin;
		
		// The lines are cleared every OnGUI pass, so only PRE_GAME and GAME_OVER fill line 1; the
		// other labels draw empty strings.
		objLine1 = string.Empty;
		objLine2 = string.Empty;
		objLine3 = string.Empty;
		objLine4 = string.Empty;
		
		if(state == PRE_GAME){
			objLine1 = "Park the truck in the box before time runs out.";
			objLine2 = "If timer drops to 0, or, if you hit the barriers it's";
			objLine3 = "Game Over. ";
			objLine4 = "Good Luck!";
			
			GUI.Box(rect, "HOW TO PLAY");
			GUI.Label(new Rect(Screen.width*.5f-300f, rect.y+(rect.height*.1f), 600, 100),objLine1);
			GUI.Label(new Rect(Screen.width*.5f-300f, rect.y+(rect.height*.25f), 600, 100),objLine2);
			GUI.Label(new Rect(Screen.width*.5f-300f, rect.y+(rect.height*.4f), 600, 100),objLine3);
			GUI.Label(new Rect(Screen.width*.5f-300f, rect.y+(rect.height*.55f), 600, 100),objLine4);
			if(GUI.Button(new Rect(Screen.width*.5f -100f, rect.y+(rect.height*.8f), 200, 60), "OK, Got it")){
				Sounds.playClickSound = true;
				state = GAME;
				JavaCalls.isInterstitialAdShowing = false;
			}
		}else if(state==GAME_OVER){
			
			// A zero time means the round timed out; any other GAME_OVER came from hitting a
			// barrier.
			if(timeLeft<=0){
				objLine1 = "Oops. Time out";
			}else{
				objLine1 = "Oops, you hit a barrier";
			}
			GUI.Box(rect, "GAME OVER");
		
			GUI.Label(new Rect(Screen.width*.5f-250f, rect.y+(rect.height*.1f), 500, 100),objLine1);
			GUI.Label(new Rect(Screen.width*.5f-250f, rect.y+(rect.height*.2f), 500, 100),objLine2);
			GUI.Label(new Rect(Screen.width*.5f-250f, rect.y+(rect.height*.3f), 500, 100),objLine3);
			GUI.Label(new Rect(Screen.width*.5f-250f, rect.y+(rect.height*.4f), 500, 100),objLine4);
			if(GUI.Button(new Rect(Screen.width*.5f -100f, rect.y+(rect.height*.35f), 200f, 80f), "PLAY AGAIN")){
				Sounds.playClickSound = true;
				state = GAME;
				// The truck is put back by sending "Reset" to busControl; the time, the barrier
				// flag and the checks still pending from the last try are reset here.
				timeLeft = MAXTIME;
				hitBarrier = false;
				StopAllCoroutines();
				busControl.SendMessage("Reset");
				JavaCalls.isInterstitialAdShowing = false;
			}
			if(GUI.Button(new Rect(Screen.width*.5f -100f, rect.y+(rect.height*.65f), 200f, 80f), "MAIN MENU")){
				Sounds.playClickSound = true;
				Application.LoadLevel("Menu");
			}
		}else if(state ==SUCCESS){
			
			GUI.Box(rect, "CONGRATS");
		
			GUI.Label(new Rect(Screen.width*.5f-250f, rect.y+(rect.height*.1f), 500, 100),objLine1);
			GUI.Label(new Rect(Screen.width*.5f-250f, rect.y+(rect.height*.2f), 500, 100),objLine2);
			GUI.Label(new Rect(Screen.width*.5f-250f, rect.y+(rect.height*.3f), 500, 100),objLine3);
			GUI.Label(new Rect(Screen.width*.5f-250f, rect.y+(rect.height*.4f), 500, 100),objLine4);
			if(GUI.Button(new Rect(Screen.width*.5f -100f, rect.y+(rect.height*.35f), 200f, 80f), "NEXT LEVEL")){
				Sounds.playClickSound = true;
				// Reloads the scene, so that Truck.Start and RemovePos set up the new level and the
				// instructions show again.
				level++;
				JavaCalls.isInterstitialAdShowing = false;
				Application.LoadLevel("Level");
			}
			if(GUI.Button(new Rect(Screen.width*.5f -100f, rect.y+(rect.height*.65f), 200f, 80f), "MAIN MENU")){
				Sounds.playClickSound = true;
				Application.LoadLevel("Menu");
			}
		}else if(state == GAME){
			
			GUI.Label(timerRect, currentTime);
			
		}else if(state ==CONFIRM_QUIT){
			
			GUI.Box(rect, "GO TO MAIN MENU?");
	
			if(GUI.Button(new Rect(Screen.width*.3f -100f, rect.y+(rect.height*.45f), 200, 80), "YES")){
				Sounds.playClickSound = true;
				// The time scale outlives the scene, so it is restored before leaving.
				Time.timeScale = 1;
				Application.LoadLevel("Menu");
			}
			if(GUI.Button(new Rect(Screen.width*.7f -100f, rect.y+(rect.height*.45f), 200, 80), "NO")){
				// Restores time scale, which the back key set to 0.
				Time.timeScale = 1;
				Sounds.playClickSound = true;
				state = GAME;
			}
		}
	}
	
	void OnCollisionEnter(Collision col) {
		if(col.gameObject.tag.Equals("Barrier")){
			Sounds.playHitSound = true;
			// Only the first barrier hit starts the failure, but every hit plays the hit sound.
			if(!hitBarrier){
				hitBarrier = true;
				StartCoroutine(ConfirmFail());
			}
		}
	}
	
	/// <summary>
	/// Each entry into the parking box starts another success check.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag.Equals("ParkingBox")){
			Sounds.playCollectSound = true;
			StartCoroutine(ConfirmSuccess());
		}
	}
	
	IEnumerator ConfirmFail() {
			// The 2-second delay lets the crash play out before Game Over.
			yield return new WaitForSeconds(2);
			// A round already won stays won.
			if(state == SUCCESS) yield break;
			Sounds.playFailSound = true;
			state = GAME_OVER;
			JavaCalls.showInterstitialAds = true;
	}
	
	IEnumerator ConfirmSuccess() {
			// The truck must not hit a barrier during the 5 seconds after entering the box, and the
			// round must still be on; else success is skipped. Leaving the box again is not checked.
			yield return new WaitForSeconds(5);
			if(!hitBarrier && state == GAME){
				Sounds.playSuccessSound = true;
				state = SUCCESS;
				JavaCalls.showInterstitialAds = true;
			}
	}
}
