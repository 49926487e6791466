/*
 * A stain animation is held at speed 0. It plays along with its sound only while a
 * DragScrollerItems drag is active and this renderer overlaps ObjectToCollide. Leaving the overlap
 * during a drag pauses both.
 */
using UnityEngine;

[System.Serializable]
public class Stains : MonoBehaviour {
	
	private Animator anim;
	public GameObject ObjectToCollide;
	
	
	
	public virtual void Start ()
	{
	anim=GetComponent<Animator>();
	anim.speed=0; 
	}
	
	public virtual void Update (){
			// When no drag is active, the speed and the sound stay as last set.
			if(DragScrollerItems.detected)
			{
				if(gameObject.GetComponent<Renderer>().bounds.Intersects(ObjectToCollide.GetComponent<Renderer>().bounds))
				{
					anim.speed=1;
					
					// The sound starts only if it is not already playing, so overlapping across
					// frames does not restart it.
					if(AppController.isSound)
					{
						if(!GetComponent<AudioSource>().isPlaying)
							GetComponent<AudioSource>().Play();
					}
				}
				else
				{
					anim.speed=0;
					
					if(GetComponent<AudioSource>().isPlaying)
						GetComponent<AudioSource>().Stop();
				}
			}
	}
}
