using UnityEngine;

public class ButtonRate : MonoBehaviour {
	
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
				// Only the most recent touch-down decides whether release opens the store page.
				hitButton = guiTexture.HitTest (guiTouchPosition);
				if (hitButton){
					guiTexture.color = Color.black;
				}
			}
			
			if (touch.phase == TouchPhase.Ended){
				if (hitButton){
					// Opens the store listing through the market URL scheme, which needs a store
					// app on the device.
					Application.OpenURL("market://details?id=com.truck.parkingsim");
				}
				guiTexture.color = originalColor;
				
			}
		}
	}
}
