/*
 * Handles the main menu buttons: each plays a click and then opens a panel, loads a scene or opens
 * the store page. The PlayerPrefs key "vol" (0 by default, meaning off; 1 means on) controls the
 * click sound, the volume icons and whether the "Sounds" object's Sound_ plays or stops. Start
 * syncs the icons and music to the saved value, and Vol_Icon_Change flips it.
 */
using UnityEngine;

[System.Serializable]
public class menu_button_manager : MonoBehaviour
{
	public GameObject MainMenuItems ; 
	public GameObject Options_pupup ; 
	public GameObject Quit_pupup ; 
	public GameObject Rate_pupup ; 
	
	public GameObject Vol_off ; 
	public GameObject Vol_on ; 
	
	
	
	public AudioClip sfxButton;
	
	public virtual void   Start  (  )
	{
		sfxButton = Resources.Load ("click") as AudioClip ; 
		Vol_Icon_Initialized () ; 
		
	}
	public virtual void PlaySound ( )
	{
		// The clip is reloaded if it has not been loaded yet, since a button can be pressed before
		// or without Start.
		if(sfxButton == null) 
		{
			sfxButton = Resources.Load ("click") as AudioClip  ;
		}
		if (sfxButton != null && PlayerPrefs.GetInt ("vol", 0) == 1) 
		{
			AudioSource.PlayClipAtPoint (sfxButton  , transform.position);
		}
	}
	
	
	public virtual void   Update  (  )
	{
		
	}

	public virtual void   more_button  (  )
	{
		PlaySound () ; 
		ShowMoreGamesAds () ; 
	}

	public virtual void   Exit_button  (  )
	{
		PlaySound () ; 
		Quit_pupup.SetActive (true) ; 
		MainMenuItems.SetActive (false) ; 
	}

	public virtual void   Start_button  (  )
	{
		PlaySound () ; 
		// Loads the scene at build index 2.
		Application.LoadLevel (2);
	}

	public virtual void   Options_button  (  )
	{
		PlaySound () ; 
		Options_pupup.SetActive (true) ; 
		MainMenuItems.SetActive (false) ; 
	}
	
	public virtual void   ShowMoreGamesAds  (  )
	{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID") ; 
	}
	
	public virtual void   Vol_Icon_Change  (  )
	{
		if (PlayerPrefs.GetInt ("vol", 0) == 0) 
		{
			Vol_off.SetActive (false) ; 
			Vol_on.SetActive (true) ; 
			if (GameObject.Find ("Sounds") != null) 
			{
				GameObject.Find ("Sounds").GetComponent<Sound_> ().Play_ () ; 
			}
			// The setting is saved before PlaySound so the click plays under the new on state.
			PlayerPrefs.SetInt ("vol", 1) ;
			PlaySound () ; 
		}
		else
		{
			Vol_on.SetActive (false ) ; 
			Vol_off.SetActive (true) ; 
			if (GameObject.Find ("Sounds") != null) 
			{
				GameObject.Find ("Sounds").GetComponent<Sound_> ().Stop_ () ; 
			}
			// No click plays when turning sound off, because PlaySound requires vol to be 1.
			PlayerPrefs.SetInt ("vol", 0) ; 
		}
	}
	
	public virtual void   Vol_Icon_Initialized  (  )
	{
		if (PlayerPrefs.GetInt ("vol", 0) == 0) 
		{
			Vol_off.SetActive (true) ; 
			Vol_on.SetActive (false) ; 
			if (GameObject.Find ("Sounds") != null) 
			{
				GameObject.Find ("Sounds").GetComponent<Sound_> ().Stop_ () ; 
			}
		}
		else
		{
			Vol_on.SetActive (true) ; 
			Vol_off.SetActive (false ) ; 
			if (GameObject.Find ("Sounds") != null) 
			{
				GameObject.Find ("Sounds").GetComponent<Sound_> ().Play_ () ; 
			}
		}
	}
	
	
	public virtual void Main () {}
}
