/*
 * Turns a GUI texture into a start button: a touch beginning on it darkens it, and a later ending
 * touch loads the "Level" scene.
 */
using UnityEngine;

public class ButtonStart : MonoBehaviour
{	
	bool hitButton;
	Color originalColor;
	void  Start (){
		originalColor = guiTexture.color;
	}

	void  Update (){
        // handle native touch events
        foreach(Touch touch in Input.touches){
            if (touch.phase == TouchPhase.Began){
                var guiTouchPosition = new Vector3(touch.position.x,touch.position.y,0);
				hitButton = guiTexture.HitTest (guiTouchPosition);
				if (hitButton){
					guiTexture.color = Color.black;
				}
			}
		
			// hitButton stays true from the last began touch, so any ending touch after it loads
			// the scene.
			if (touch.phase == TouchPhase.Ended){
				if (hitButton){
					Application.LoadLevel("Level");
				}
				guiTexture.color = originalColor;
				
			}
		}
	}
}
