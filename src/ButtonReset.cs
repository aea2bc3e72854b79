using UnityEngine;

/// <summary>
/// Sends "Reset" to busControl immediately on touch-down; there is no release action.
/// </summary>
public class ButtonReset: MonoBehaviour {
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
					busControl.SendMessage("Reset");
				}
			}
			
			if (touch.phase == TouchPhase.Ended){
				// Restores the tint when any touch ends.
				guiTexture.color = originalColor;
				
			}
		}
	}
}
