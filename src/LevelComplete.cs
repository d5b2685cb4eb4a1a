/*
 * Persists level unlocks in PlayerPrefs under "UnlockLevel" plus an index and mirrors them onto
 * the MenuWindow's Elements. Start unlocks each element with a saved key; CompleteLevel unlocks
 * the next index, UnlockLevel the given one.
 */
using UnityEngine;


[System.Serializable]
public class LevelComplete : MonoBehaviour
{


	public MenuWindow levelWindow;
	int levelsNum;
		
	

	public new void Update ()
	{
		//CLEAR PLAYPREFS FOR TEST
		if (Input.GetKey("p"))
			PlayerPrefs.DeleteAll();

	}

	// if level menu collected indexes unlock the corresponding levels
	public new void Start ()
	{
		if (! levelWindow)
			levelWindow = this.GetComponent(typeof(MenuWindow)) as MenuWindow;
		

		if (levelWindow)
		{
			
			for (int i=0;i<levelWindow.Elements.Length	;i++ )
			{
				if ( PlayerPrefs.HasKey("UnlockLevel"+i.ToString()))
					levelWindow.Elements[i].Locked (false);
				
				
				 
			}
		}
		
	}



		public void  CompleteLevel (int index)
		{

		if (levelWindow)	
			if ( levelWindow.Elements.Length > index+1)
				 levelWindow.Elements[index+1].Locked (false);
		
		// Saved even without a window or element, so Start applies it later; completing level 2
		// writes UnlockLevel3.
		PlayerPrefs.SetInt("UnlockLevel"+(index+1).ToString(),1);
		

		}
	

		public void  UnlockLevel (int index)
		{
			
			if (levelWindow)		
				if ( levelWindow.Elements.Length > index)
					levelWindow.Elements[index].Locked (false);
			
			PlayerPrefs.SetInt("UnlockLevel"+index.ToString(),1);
			
			
		}
	

}
