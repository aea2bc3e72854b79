using UnityEngine;

public class PedalGas : MonoBehaviour
{
	public GameObject busControl;
	bool hitButton;
	int fingerId;
	Color originalColor;
	// Use this for initialization
	void  Start (){
		originalColor = guiTexture.color;
	}
	
	// Update is called once per frame
	void  Update (){
		// handle native touch events
		foreach(Touch touch in Input.touches){
			if (touch.phase == TouchPhase.Began && !hitButton){
				var guiTouchPosition = new Vector3(touch.position.x,touch.position.y,0);
				hitButton = guiTexture.HitTest (guiTouchPosition);
				if (hitButton){
					fingerId = touch.fingerId;
					guiTexture.color = Color.black;
					// Sends "Gaz" on press and "GazRelease" when the touch that pressed it ends.
					busControl.SendMessage("Gaz");
				}
			}
			
			if (touch.phase == TouchPhase.Ended){
				if (hitButton && touch.fingerId == fingerId){
					hitButton = false;
					busControl.SendMessage("GazRelease");
				}
				// Restores the tint when any touch ends.
				guiTexture.color = originalColor; 
			}
		}
	}
}
