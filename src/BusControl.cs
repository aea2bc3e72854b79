using UnityEngine;

/// <summary>
/// The truck's controller: busControl on the truck's own object receives "Gaz", "GazRelease", "Fren",
/// "FrenRelease", "Korna" and "Reset", and writes "<speed> km/h <gear>" into textSpeedGear, the form
/// Wheels reads.
/// </summary>
public class BusControl : MonoBehaviour {
	public GUIText textSpeedGear;
	public AudioClip hornSound;
	
	// Speeds in km/h, changes of speed in km/h per second.
	public float topSpeed = 40f;
	public float topReverseSpeed = 15f;
	public float acceleration = 20f;
	public float braking = 30f;
	public float rolling = 10f;
	
	bool gaz;
	bool fren;
	float speed;
	Vector3 startPos;
	Quaternion startRotation;
	
	// Use this for initialization
	void  Start (){
		// Runs after Truck.Start, which has put the truck at its level's start.
		startPos = transform.position;
		startRotation = transform.rotation;
	}
	
	// Update is called once per frame
	void  Update (){
		// The brake slows the truck down and, once it stands, backs it up; with neither pedal held
		// it rolls to a stop.
		if(fren){
			speed = Mathf.MoveTowards(speed, -topReverseSpeed, braking * Time.deltaTime);
		}else if(gaz){
			speed = Mathf.MoveTowards(speed, topSpeed, acceleration * Time.deltaTime);
		}else{
			speed = Mathf.MoveTowards(speed, 0, rolling * Time.deltaTime);
		}
		transform.Translate(new Vector3(0, 0, speed / 3.6f * Time.deltaTime));
		
		string gear = speed > 0 ? "D" : speed < 0 ? "R" : "N";
		textSpeedGear.text = string.Format("{0:0} km/h {1}", Mathf.Abs(speed), gear);
	}
	
	void  Gaz (){
		gaz = true;
	}
	
	void  GazRelease (){
		gaz = false;
	}
	
	void  Fren (){
		fren = true;
	}
	
	void  FrenRelease (){
		fren = false;
	}
	
	void  Korna (){
		audio.PlayOneShot(hornSound);
	}
	
	void  Reset (){
		speed = 0;
		transform.position = startPos;
		transform.rotation = startRotation;
	}
}
