/*
 * Lets a single touch pick this object up by its 2D collider and drag it. The grab offset keeps
 * the object from jumping to the finger, and y is clamped at the border of -2.
 */
using UnityEngine;

[System.Serializable]
public class DragScrollerItems : MonoBehaviour {

	
	/// <summary>
	/// The flag is static, so it is shared by all instances, only one drag can start at a time, and
	/// Stains reads it to know a drag is under way.
	/// </summary>
	static public bool detected = false;
	private Vector2 offset;
	private float border;
	
	public DragScrollerItems()
	{
	border=-2;
	}
	
	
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
					
						if(AppController.isMusic)
						AppController.ClickSound();
					    // Example: the object is at (1, 0) and the touch at (1.5, 0.2), giving an
					    // offset of (-0.5, -0.2), so the object keeps that distance from the
					    // finger.
					    offset =new Vector2(transform.position.x-touchPoint.x,transform.position.y-touchPoint.y);
					  
					
						detected=true;
					}
					
				}
				if(detected)
				{
					transform.position = new Vector3(touchPoint.x+offset.x,touchPoint.y+offset.y,transform.position.z);
				
				// Only the lower edge is limited; a drag that would put y at -3 leaves the object
				// at -2.
				if(transform.position.y<border)
				{
					Vector3 newPosition = transform.position;
			newPosition.y = border;
			transform.position = newPosition;
				}
				}
				
				if(Input.GetTouch(0).phase==TouchPhase.Ended || Input.GetTouch(0).phase==TouchPhase.Canceled )
				if(detected==true)
				detected=false;
			
				
		}
	}
}
