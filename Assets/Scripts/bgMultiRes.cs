/*
 * Sets the main camera's aspect ratio to 16:9 at Start, whatever the screen's actual shape.
 */
using UnityEngine;

[System.Serializable]
public class bgMultiRes : MonoBehaviour {
			

	public virtual void Awake ()
	{
	}
	
	public virtual void Start ()
	{
	Camera.main.aspect=1.7777778f;
	}
	
	public virtual void Update (){

	}
}
