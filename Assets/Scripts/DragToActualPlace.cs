/*
 * Drag-and-drop onto a target. Touching this object activates ObjectToCollide, and the drag
 * follows the finger with the y clamp at -2 and sorting order 3. Once this renderer's bounds
 * overlap the target's, it adds one item and 10 points, hides itself and raises the target
 * sprite's alpha. Releasing the touch deactivates the target again.
 */
using UnityEngine;

[System.Serializable]
public class DragToActualPlace : MonoBehaviour {

	
	private bool detected = false;
	private Vector2 offset;
	public GameObject ObjectToCollide;
	private SpriteRenderer ObjectsSpriteRenderer;
	private SpriteRenderer OwnSpriteRenderer;
	
	
	
	private float border;
	
	public DragToActualPlace()
	{
	border=-2;
	}
	
	public virtual void Start (){
	OwnSpriteRenderer=gameObject.GetComponent<SpriteRenderer>();
	}
	
	public virtual void Awake (){
	
		// Awake runs before Start, so ObjectToCollide must already be assigned in the Inspector;
		// the target's renderer is cached here and the object's own renderer in Start.
		ObjectsSpriteRenderer=ObjectToCollide.GetComponent<SpriteRenderer>();
	
	}
	
	public virtual void Update (){
	
		if(Input.touchCount==1)
		{
				Vector3 touchPos = Camera.main.ScreenToWorldPoint (Input.GetTouch(0).position);
				Vector2 touchPoint = new Vector2(touchPos.x, touchPos.y);		
					
			
				if(Input.GetTouch(0).phase==TouchPhase.Began  && detected==false)
				{
					
					
					if(GetComponent<Collider2D>()==Physics2D.OverlapPoint(touchPoint))
					{
						// The target is active only while a drag on this object is under way.
						ObjectToCollide.SetActive(true);
						
						if(AppController.isMusic)
						AppController.ClickSound();
						
					    offset =new Vector2(transform.position.x-touchPoint.x,transform.position.y-touchPoint.y);
					  
					
						detected=true;
						
					}
					
				}
				if(detected)
				{
					transform.position = new Vector3(touchPoint.x+offset.x,touchPoint.y+offset.y,transform.position.z);
				
				if(transform.position.y<border)
				{
					Vector3 newPosition = transform.position;
			newPosition.y = border;
			transform.position = newPosition;
				}
				
					// Sorting order 3 draws the dragged sprite above lower-ordered sprites while
					// it moves.
					OwnSpriteRenderer.sortingOrder=3;
					
					// Disabling this object stops its Update, so it scores at most once; the
					// release branch no longer runs, so the target is left active.
					if(gameObject.GetComponent<Renderer>().bounds.Intersects(ObjectToCollide.GetComponent<Renderer>().bounds))
							{
								AppController.ItemsDone+=1;
								AppController.Score=AppController.Score + 10;
								gameObject.SetActive(false);
								
							var color = ObjectsSpriteRenderer.color;
							color.a = 255;
							ObjectsSpriteRenderer.color =color;
							
							
							}
				}
				if(Input.GetTouch(0).phase==TouchPhase.Ended || Input.GetTouch(0).phase==TouchPhase.Canceled )
				if(detected==true)
				{
				detected=false;
				// The target is hidden on release only if the drag had started on this object.
				ObjectToCollide.SetActive(false);
				}
				
				}
	}
}
