/*
 * Update starts a new wait coroutine every frame; the first one loads scene 1 eight seconds after
 * the first frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Loading : MonoBehaviour {
	
		

	public virtual void Start (){
	
	}
	
	public virtual void Update (){
		StartCoroutine(wait());
		
	}

	public virtual IEnumerator wait (){
		yield return new WaitForSeconds(8);
		Application.LoadLevel(1);
	}
}
