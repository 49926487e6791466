/*
 * Starts looping background music at 0.7 volume on a new AudioSource, when sound is on and no
 * instance has started yet. The static AudioBegin flag and DontDestroyOnLoad keep one track
 * playing across scenes. BackToMain and StopGamePlay clear the flag and destroy the object, which
 * they find by name.
 */
using UnityEngine;

[System.Serializable]
public class GamePlaySound : MonoBehaviour {
	
	static public bool AudioBegin = false;
	
	public AudioClip SoundClip;
	private AudioSource SoundSource;
	
	public GamePlaySound()
	{
		
	}
	
	public virtual void Awake ()
	{
		
		if(AppController.isSound && AudioBegin==false)
		{
			
			DontDestroyOnLoad(gameObject);
			SoundSource=gameObject.AddComponent<AudioSource>();
			SoundSource.loop=true;
			SoundSource.clip=SoundClip;
			SoundSource.volume=0.7f;
			SoundSource.Play();
			AudioBegin=true;
			
		}
		
	}
	public virtual void Start (){
		
	}
	
	public virtual void Update (){
	
	
	}
}
