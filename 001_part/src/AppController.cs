using UnityEngine;

// Main Script
[System.Serializable]
public partial class AppController : MonoBehaviour {
	
	static AppController(){
		adMobCall = true;
		adMobShow = true;
		isSound = true;
		isMusic = true;

		gamePlayed = 1;
		toPlay = 1;
	}
	
	public static void ClickSound(){
		GameObject clickSoundObj = GameObject.Find("ClickObj");
		clickSoundObj.GetComponent<AudioSource>().Play();
	}
}
