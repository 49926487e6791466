/*
 * Plays the attached AudioSource once when the object wakes, and only if music is on.
 */
using UnityEngine;

[System.Serializable]
public class SoundOnAwakw : MonoBehaviour {
	
	public virtual void Awake ()
	{
		if(AppController.isMusic)
		GetComponent<AudioSource>().Play();
		
	}
	
	public virtual void Update (){
		
	
	}
}
