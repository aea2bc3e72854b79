/*
 * Destroys this object at start unless parkingLevel equals Truck.level % 10, so level 13 keeps 3.
 */
using UnityEngine;

public class RemovePos : MonoBehaviour {
	
	public int parkingLevel;
	private int normalizedLevel;
	// Use this for initialization
	void Start () {
		
		normalizedLevel = Truck.level % 10;
		
		if(normalizedLevel != parkingLevel)
		{
			Destroy(this.gameObject);
		}
	
	}
	
}
