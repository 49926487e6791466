/*
 * Adds elapsed time to the shared minute counter and shows it as minutes and seconds in a GUIText.
 */
using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour {
	
	public float timer;
	private int seconds;


	public virtual void Update ()
	{
		timer+=Time.deltaTime;
		seconds=(int)(timer%60);
		
		// For example, a timer of 59.02 gives 59 seconds, so mins goes up by one and the timer
		// restarts at 0.
		if(seconds==59)
		{
			AppController.mins+=1;
			timer=0;
		}
		GetComponent<GUIText>().text=AppController.mins.ToString()+" : "+seconds.ToString();
		
	}
}
