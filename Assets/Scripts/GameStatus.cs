/*
 * Each frame checks whether the shared ItemsDone count has reached the total for the configured
 * level: 40, 29, 39, 36 and 38 for levels 1 to 5. When it does, it hides the first three scroll
 * objects, adds a time bonus, shows the congratulations object and hides the timer and score. Each
 * level branch repeats these steps; only level 5 leaves the score font size unchanged.
 */
using UnityEngine;

[System.Serializable]
public class GameStatus : MonoBehaviour {
	public int lvlNumber = 0;
	public GameObject congrates;
	public GameObject timer;
	public GameObject Score;
	public GameObject[] ScrollObjects;
	private GUIText text;
	

	
	public virtual void Awake ()
	{
	}
	
	public virtual void Update (){

	if(lvlNumber==1)
	{
		// Equality is required, so a count that skips past the total never ends the level; any
		// other lvlNumber never ends it either.
		if(AppController.ItemsDone==40)
		{
			text=this.Score.GetComponent<GUIText>();
			text.fontSize=50;
			// ScrollObjects needs at least three entries, or this indexing throws.
			for(var iObj=0;iObj<3;iObj++)
			{
			ScrollObjects[iObj].SetActive(false);
			}
			// The bonus is 500 points for a mins value of 1 and 300 for 2; a value of 0 or above 2
			// earns nothing.
			if(AppController.mins==1)
			{
				AppController.Score+=500;
				// Resetting mins matters because ItemsDone stays at the total and this branch runs
				// again every frame; without it, the bonus would be added again each frame.
				AppController.mins=0;
			}
			else if(AppController.mins==2)
			{
				AppController.Score+=300;
				AppController.mins=0;
			}
			else
			{
				AppController.Score=AppController.Score + 0;
			}
			congrates.SetActive(true);
			// Hiding the timer stops its Update, so mins is no longer increased.
			timer.SetActive(false);
			this.Score.SetActive(false);
		}
	}
	else if(lvlNumber==2)
	{
		if(AppController.ItemsDone==29)
		{
			text=this.Score.GetComponent<GUIText>();
			text.fontSize=50;
			for(var iObj=0;iObj<3;iObj++)
			{
			ScrollObjects[iObj].SetActive(false);
			}
			if(AppController.mins==1)
			{
				AppController.Score+=500;
				AppController.mins=0;
			}
			else if(AppController.mins==2)
			{
				AppController.Score+=300;
				AppController.mins=0;
			}
			else
			{
				AppController.Score=AppController.Score + 0;
			}
			congrates.SetActive(true);
			timer.SetActive(false);
			this.Score.SetActive(false);
		}
	}
	else if(lvlNumber==3)
	{
		if(AppController.ItemsDone==39)
		{
			text=this.Score.GetComponent<GUIText>();
			text.fontSize=50;
			for(var iObj=0;iObj<3;iObj++)
			{
			ScrollObjects[iObj].SetActive(false);
			}
			if(AppController.mins==1)
			{
				AppController.Score+=500;
				AppController.mins=0;
			}
			else if(AppController.mins==2)
			{
				AppController.Score+=300;
				AppController.mins=0;
			}
			else
			{
				AppController.Score=AppController.Score + 0;
			}
		
			congrates.SetActive(true);
			timer.SetActive(false);
			this.Score.SetActive(false);
		}
	
	}
	else if(lvlNumber==4)
	{
		if(AppController.ItemsDone==36)
		{
			text=this.Score.GetComponent<GUIText>();
			text.fontSize=50;
			for(var iObj=0;iObj<3;iObj++)
			{
			ScrollObjects[iObj].SetActive(false);
			}
			if(AppController.mins==1)
			{
				AppController.Score+=500;
				AppController.mins=0;
			}
			else if(AppController.mins==2)
			{
				AppController.Score+=300;
				AppController.mins=0;
			}
			else
			{
				AppController.Score=AppController.Score + 0;
			}
			congrates.SetActive(true);
			timer.SetActive(false);
			this.Score.SetActive(false);
		}
	}
	else if(lvlNumber==5)
	{
		// This branch works like the others but does not look up the score's GUIText.
		if(AppController.ItemsDone==38)
		{
		
			for(var iObj=0;iObj<3;iObj++)
			{
			ScrollObjects[iObj].SetActive(false);
			}
			if(AppController.mins==1)
			{
				AppController.Score+=500;
				AppController.mins=0;
			}
			else if(AppController.mins==2)
			{
				AppController.Score+=300;
				AppController.mins=0;
			}
			else
			{
				AppController.Score=AppController.Score + 0;
			}
			congrates.SetActive(true);
			timer.SetActive(false);
			this.Score.SetActive(false);
		}
	}
	
	}
}
