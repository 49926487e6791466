/*
 * Shows the shared score in this object's GUIText, refreshed every frame.
 */
using UnityEngine;

[System.Serializable]
public class Score : MonoBehaviour {
			
	public virtual void Start (){
	
	}
	
	public virtual void Update (){
		
	GetComponent<GUIText>().text =AppController.Score.ToString();
	
	}
}
