/*
 * On Awake, finds the persistent gameplay music object by name, clears AudioBegin so the music can
 * start again later, and destroys it.
 */
using UnityEngine;

[System.Serializable]
public class StopGamePlay : MonoBehaviour {


	public virtual void Awake ()
	{
		var game = GameObject.Find("GamePlaySound");
		if (game)
		{
			GamePlaySound.AudioBegin=false;
			Destroy(game);
		}
	}
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update (){
	
	}
}
