using UnityEngine;

public class Menu : MonoBehaviour
{
	bool basla;
	float nextFire;
	
	float fireRate = 0.5f;
	
	
	// Use this for initialization
	void  Start ()
	{
	
	}
	// Update is called once per frame
	void  Update ()
	{
		// Keeps the screen awake while the menu runs; the setting is reapplied every frame.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	void  Basla (){
		Application.LoadLevel ("Level");
	}
	
	void  Cikis (){
		Application.Quit ();
	}
	
	void  Oyla (){
		// Opens the store page through the market URL scheme.
		Application.OpenURL ("market://details?id=com.examplestudio.BusSimulator");
	}
}
