using UnityEngine;

/// <summary>
/// Tapping this button sends "Korna" to busControl on touch-down; the tint resets when any touch
/// ends, not only the one that pressed it.
/// </summary>
public class ButtonHorn: MonoBehaviour {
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
					// Black marks the pressed state until a touch ends.
					guiTexture.color = Color.black;
					busControl.SendMessage("Korna");
				}
			}
			
			// Any ended touch restores the color, even one that started elsewhere.
			if (touch.phase == TouchPhase.Ended){
				guiTexture.color = originalColor;
				
			}
		}
	}
}
