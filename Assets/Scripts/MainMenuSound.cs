/*
 * Awake forces both the music and sound flags on and starts a looping AudioSource with SoundClip.
 * The static SoundSource lets MainMenu stop and restart it without holding a reference; each Awake
 * replaces it with the newest instance's source.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuSound : MonoBehaviour {

	public AudioClip SoundClip;
	static public AudioSource SoundSource;
	
	
	
	public virtual void Awake ()
	{
			AppController.isMusic=true;
			AppController.isSound=true;
		
			SoundSource=gameObject.AddComponent<AudioSource>();
			SoundSource.loop=true;
			SoundSource.clip=SoundClip;
			
			if(AppController.isSound)
			SoundSource.Play();
	}

	public virtual void Start (){
	
	}
	
	public virtual void Update (){
		
	}
	
	static public void StopSound()
	{
		SoundSource.Stop();
		
	}
	
	static public void PlaySound()
	{
			SoundSource.Play();
	
	}
}
