using UnityEngine;

public class PedalGas : MonoBehaviour
{
	public GameObject busControl;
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
				hitButton = guiTexture.HitTest (guiTouchPosition);
				if (hitButton){
					guiTexture.color = Color.black;
					// Sends "Gaz" on press and "GazRelease" on release, only if the latest
					// touch-down hit this button.
					busControl.SendMessage("Gaz");
				}
			}
			
			if (touch.phase == TouchPhase.Ended){
				if (hitButton){
					busControl.SendMessage("GazRelease");
				}
				// Restores the tint when any touch ends.
				guiTexture.color = originalColor; 
			}
		}
	}
}
