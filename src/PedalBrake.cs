using UnityEngine;

public class PedalBrake : MonoBehaviour {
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
					// Holding starts "Fren"; the end of the touch that pressed it sends "FrenRelease".
					busControl.SendMessage("Fren");
				}
			}
			
			if (touch.phase == TouchPhase.Ended){
				if (hitButton && touch.fingerId == fingerId){
					hitButton = false;
					busControl.SendMessage("FrenRelease");
				}
				// Any ended touch restores the tint.
				guiTexture.color = originalColor; 
			}
		}
	}
}
