using UnityEngine;

public class PedalBrake : MonoBehaviour {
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
					// Holding starts "Fren" and releasing sends "FrenRelease", but only if this
					// button got the last touch-down.
					busControl.SendMessage("Fren");
				}
			}
			
			if (touch.phase == TouchPhase.Ended){
				if (hitButton){
					busControl.SendMessage("FrenRelease");
				}
				// Any ended touch restores the tint.
				guiTexture.color = originalColor; 
			}
		}
	}
}
