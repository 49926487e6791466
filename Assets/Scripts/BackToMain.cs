/*
 * Touch button that returns to scene 1 when btnType is 1 and a touch begins on this object's 2D
 * collider. It plays a click, destroys the persistent gameplay music object, and zeroes items
 * done, score and minutes before loading. The detected flag lets one touch fire once, until that
 * touch ends or is cancelled.
 */
using UnityEngine;

[System.Serializable]
public class BackToMain : MonoBehaviour {
	 public int btnType = 0;
	private bool detected = false;
	
		
	public virtual void Start (){
	
	}
	
	public virtual void Update (){
		if(Input.touchCount==1)
		{
				Vector3 touchPos = Camera.main.ScreenToWorldPoint (Input.GetTouch(0).position);
				Vector2 touchPoint = new Vector2(touchPos.x, touchPos.y);		
					
			
				if(Input.GetTouch(0).phase==TouchPhase.Began  && detected==false)
				{


					// OverlapPoint returns a single collider, so the tap counts only when that
					// collider is this one; another collider on top wins.
					if(GetComponent<Collider2D>()==Physics2D.OverlapPoint(touchPoint))
					if(btnType==1)
					{
						if(AppController.isMusic){
						AppController.ClickSound();
						}
						var gameSound = GameObject.Find("GamePlaySound");
						if (gameSound)
						{
							// The flag is cleared before destroying so that the next GamePlaySound
							// Awake starts the music again.
							GamePlaySound.AudioBegin=false;
							Destroy(gameSound);
						}
						AppController.ItemsDone=0;
						AppController.Score=0;
						AppController.mins=0;
						Application.LoadLevel(1);
						
					}
					
					detected=true;
				
				}
				if(Input.GetTouch(0).phase==TouchPhase.Ended || Input.GetTouch(0).phase==TouchPhase.Canceled)
				if(detected==true)
				detected=false;
					
		}
			
	}
}
