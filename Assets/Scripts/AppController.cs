/*
 * Holds app-wide static flags and counters, set once by a static constructor, and plays a click
 * sound through a scene object's AudioSource.
 */
using UnityEngine;

// Main Script
[System.Serializable]
public partial class AppController : MonoBehaviour {
	public static bool isSound, isMusic, adMobCall, adMobShow;
	public static int Score, ItemsDone, mins, gamePlayed, toPlay;
	
	static AppController(){
		adMobCall = true;
		adMobShow = true;
		isSound = true;
		isMusic = true;

		gamePlayed = 1;
		toPlay = 1;
	}
	
	public static void ClickSound(){
		// The object is looked up by name on every call, so the current scene must contain
		// ClickObj with an AudioSource.
		GameObject clickSoundObj = GameObject.Find("ClickObj");
		clickSoundObj.GetComponent<AudioSource>().Play();
	}
}
