/*
 * Spins the wheel about Y at 100 degrees per second, by the last word of textSpeedGear: R reverses
 * it, N stops it.
 */
using UnityEngine;

public class Wheels : MonoBehaviour
{
	public GUIText textSpeedGear;

	void Update ()
	{
		
		string[] words = textSpeedGear.text.Split();
		
		
		string last = words[words.Length-1];
		if(!last.Equals("R")  && !last.Equals("N")){
			transform.Rotate(new Vector3(0,-Time.deltaTime*100,0));
		}else if(last.Equals("R")){
			transform.Rotate(new Vector3(0,Time.deltaTime*100,0));
		}
	}
}
