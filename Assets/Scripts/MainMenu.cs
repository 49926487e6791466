/*
 * Menu button whose action depends on btnType. A value of 1 toggles sound, swapping the sprite and
 * stopping or restarting MainMenuSound; 3 toggles music. Values 2 and 4 switch between the
 * settings and menu panels, 5 stops menu music and loads scene lvlNumber, 7 opens a store page and
 * 6 only clicks. soundOn and musicOn belong to each instance and start true, while the
 * AppController flags are shared by all scripts.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {
			

	public int btnType = 0;
	public int lvlNumber = 0;
	private bool detected = false;
	public Sprite changeSprite ;
	private SpriteRenderer spriteChange;
	private Sprite  defaultSprite;
	private bool soundOn = true;
	private bool musicOn = true;
	public GameObject  setting;
	public GameObject  Menu;
	
	public virtual void Awake (){
	// The renderer is cached in Awake so that Start, which runs later, can read its sprite as the
	// default.
	spriteChange=GetComponent<SpriteRenderer>();
	}
		
	public virtual void Start (){
	defaultSprite=spriteChange.sprite ;
	}
	
	public virtual void Update (){
		if(Input.touchCount==1)
		{
				Vector3 touchPos = Camera.main.ScreenToWorldPoint (Input.GetTouch(0).position);
				Vector2 touchPoint = new Vector2(touchPos.x, touchPos.y);		
					
			
				if(Input.GetTouch(0).phase==TouchPhase.Began  && detected==false)
				{


					if(GetComponent<Collider2D>()==Physics2D.OverlapPoint(touchPoint))
					if(btnType==1)
					{
						// Sound toggles only when lvlNumber is 0.
						if(lvlNumber==0)
						{
							if(AppController.isMusic)
							AppController.ClickSound();
							
							if(soundOn)
							{
								spriteChange.sprite=changeSprite;
								soundOn=false;
								AppController.isSound=false;
								MainMenuSound.StopSound();
							}
							else
							{
								spriteChange.sprite=defaultSprite;
								soundOn=true;
								AppController.isSound=true;
								// isSound was just set to true, so this check always passes.
								if(AppController.isSound)
								MainMenuSound.PlaySound();
							}
						}
					}
					else if(btnType==2)
					{
						if(AppController.isMusic)
						AppController.ClickSound();
						
						setting.SetActive(true);
						Menu.SetActive(false);
					}
					else if(btnType==3)
					{
						// The else binds to if(musicOn), so both branches apply only when
						// lvlNumber is 0.
						if(lvlNumber==0)
						if(musicOn)
						{
							
							// The click plays before the flag changes, so turning music off still
							// clicks and turning it on does not.
							if(AppController.isMusic)
							AppController.ClickSound();
							spriteChange.sprite=changeSprite;
							musicOn=false;
							AppController.isMusic=false;
							
						}
						else
						{
							
							if(AppController.isMusic)
							AppController.ClickSound();
							spriteChange.sprite=defaultSprite;
							musicOn=true;
							AppController.isMusic=true;
						}
					}
					else if(btnType==4)
					{
							if(AppController.isMusic)
							AppController.ClickSound();
						
						setting.SetActive(false);
						Menu.SetActive(true);
					}
					
					else if(btnType==5)
					{
							if(AppController.isMusic)
							AppController.ClickSound();
							
							MainMenuSound.StopSound();
							Application.LoadLevel(lvlNumber);
					}
					
					else if(btnType==6)
					{
						if(AppController.isMusic)
						AppController.ClickSound();
					}
					
					else if(btnType==7)
					{
						if(AppController.isMusic)
						AppController.ClickSound();
						
                        
						// This opens a market-scheme URL built from a fixed package id.
						Application.OpenURL("market://details?id=" + "com.PrileTro");
					}
				
				// The flag is set whether or not the touch hit this collider, and it is cleared
				// when the touch ends.
				detected=true;
				
				}
				if(Input.GetTouch(0).phase==TouchPhase.Ended || Input.GetTouch(0).phase==TouchPhase.Canceled)
				if(detected==true)
				detected=false;
		}
			
	}
	
		
}
