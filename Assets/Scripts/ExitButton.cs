/*
 * Press Escape twice to quit. A first press arms a one-second window, and a second press within it
 * quits. The object is kept across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class ExitButton : MonoBehaviour {

	public float ButtonCooler;
	public int ButtonCount;
	public ExitButton()
	{
	 ButtonCooler = 1.0f;
	 }
	public virtual void Start (){
	DontDestroyOnLoad(gameObject);
	}
	
	public virtual void Update (){
	if(Input.GetKeyDown(KeyCode.Escape))
		{
			// A single & evaluates both sides but gives the same result as && here.
			if(ButtonCooler>0 & ButtonCount==1)
			{
			Application.Quit();
			}//end if
			else
			{
			ButtonCooler = 1.0f;
			ButtonCount+=1;
			}
		}//end if
		if(ButtonCooler>0)
		{
		ButtonCooler -= (1* Time.deltaTime);
		}
		else
		{
		// When the window runs out, the count drops back so the next press starts over.
		ButtonCount=0;
		}
	
	}
}
