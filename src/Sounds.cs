/*
 * Plays sound effects asked for through static flags: a script sets a flag, and the next Update
 * clears it and plays its clip once on this object's AudioSource.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {
	public AudioClip clickSound;
	public AudioClip successSound;
	public AudioClip failSound;
	public AudioClip hitSound;
	public AudioClip collectSound;
	
	public static bool playClickSound;
	public static bool playSuccessSound;
	public static bool playFailSound;
	public static bool playHitSound;
	public static bool playCollectSound;
	
	// Update is called once per frame
	void Update () {
		// Setting a flag twice before Update still plays only one shot.
		if(playClickSound){
			playClickSound = false;
			audio.PlayOneShot(clickSound);
		}
		if(playSuccessSound){
			playSuccessSound = false;
			audio.PlayOneShot(successSound);
		}
		if(playFailSound){
			playFailSound = false;
			audio.PlayOneShot(failSound);
		}
		if(playHitSound){
			playHitSound = false;
			audio.PlayOneShot(hitSound);
		}
		if(playCollectSound){
			playCollectSound = false;
			audio.PlayOneShot(collectSound);
		}			
	}
}
