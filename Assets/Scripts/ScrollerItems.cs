/*
 * Touch button whose behaviour depends on btnType. A value of 1 hides the three ScrollObjects and
 * shows respectiveObject, and 2 shows HintImage while the touch is held. Releasing the touch
 * clears detected and hides HintImage for either type.
 */
using UnityEngine;

[System.Serializable]
public class ScrollerItems : MonoBehaviour {
	public int btnType = 0;
	private bool detected = false;
	public GameObject[] ScrollObjects;
	public GameObject respectiveObject;
	public GameObject HintImage;
	
		
	public virtual void Start (){
	
	}

	
	public virtual void Update (){
		if(Input.touchCount==1)
		{

				Vector3 touchPos = Camera.main.ScreenToWorldPoint (Input.GetTouch(0).position);
				Vector2 touchPoint = new Vector2(touchPos.x, touchPos.y);		
					
			
				if(Input.GetTouch(0).phase==TouchPhase.Began  && detected==false)
				{


					if(GetComponent<Collider2D>()==Physics2D.OverlapPoint(touchPoint) && detected==false)
					{
					if(btnType==1)
					{
					if(AppController.isSound)
					AppController.ClickSound();
					// ScrollObjects needs at least three entries, or this indexing throws.
					for(var iObj=0;iObj<3;iObj++)
					{
						ScrollObjects[iObj].SetActive(false);
					}
					respectiveObject.SetActive(true);
					}
					else if(btnType==2)
					{
					
					if(AppController.isSound)
					AppController.ClickSound();
					detected=true;
					
					}
					
					
				// Only btnType 2 sets detected before this check, so only that type shows the
				// hint.
				if(detected)
				{
					HintImage.SetActive(true);
				}
					}
				
				// This sets the flag even when the touch missed the collider, which blocks any
				// further Began handling until release.
				detected=true;
				
				}
				
				if(Input.GetTouch(0).phase==TouchPhase.Ended || Input.GetTouch(0).phase==TouchPhase.Canceled )
				if(detected==true)
				{
				detected=false;
				HintImage.SetActive(false);
				}
				
				
		}
	}
}
