/*
 * Touch button on the end-of-level screen whose action depends on btnType. A value of 1 clears
 * items done and minutes and loads scene lvlNumber, so the score carries into that scene; 4 quits;
 * 2 and 3 only play a click. Like the other buttons, it fires on the Began phase of a single touch
 * and is re-armed when that touch ends or is cancelled.
 */
using UnityEngine;

[System.Serializable]
public class Congrates : MonoBehaviour {
	public int btnType = 0;
	public int lvlNumber = 0;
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


					// Any other btnType value matches no branch here, so a tap on such a button
					// does nothing but set detected.
					if(GetComponent<Collider2D>()==Physics2D.OverlapPoint(touchPoint))
					if(btnType==1)
					{
						if(AppController.isMusic)
						AppController.ClickSound();
						AppController.ItemsDone=0;
						AppController.mins=0;
						Application.LoadLevel(lvlNumber);
					}
					else if(btnType==2)
						{
							if(AppController.isMusic)
							AppController.ClickSound();
						}
						else if(btnType==3)
						{
							if(AppController.isMusic)
							AppController.ClickSound();
							
						}
						else if(btnType==4)
						{
							if(AppController.isMusic)
							AppController.ClickSound();
							
							Application.Quit();
						}
				
				detected=true;
				
				}
				if(Input.GetTouch(0).phase==TouchPhase.Ended || Input.GetTouch(0).phase==TouchPhase.Canceled)
				if(detected==true)
				detected=false;
		}
			
	}

	
		
}
