using UnityEngine;

public class ButtonQuit : MonoBehaviour {
	
	bool hitButton;
	Color originalColor;
	
	// Use this for initialization
	void  Start (){
		originalColor = guiTexture.color;
	}
	
	// Update is called once per frame
	void  Update (){
		// handle native touch events
		foreach(Touch touch in Input.touches){
			if (touch.phase == TouchPhase.Began){
				var guiTouchPosition = new Vector3(touch.position.x,touch.position.y,0);
				// hitButton keeps the last Began result, so a later touch outside the button
				// cancels the quit.
				hitButton = guiTexture.HitTest (guiTouchPosition);
				if (hitButton){
					guiTexture.color = Color.black;
				}
			}
			
			if (touch.phase == TouchPhase.Ended){
				if (hitButton){
					// Quit fires on release, not on press.
					Application.Quit();
				}
				guiTexture.color = originalColor;
				
			}
		}
	}
}
