/*
 * Completed adds 5 to the shared score, counts one finished item and hides this object; PlaySound
 * and StopSound drive the attached AudioSource only while music is on.
 */
using UnityEngine;

[System.Serializable]
public class Anims : MonoBehaviour {
	
	 public virtual void Completed (){
		AppController.Score=AppController.Score + 5;
		AppController.ItemsDone+=1;
		gameObject.SetActive(false);
	
	}
	
	 public virtual void PlaySound (){
		if(AppController.isMusic)
		GetComponent<AudioSource>().Play();
	}
	 public virtual void StopSound (){
		if(AppController.isMusic)
		GetComponent<AudioSource>().Stop();
	}
}
