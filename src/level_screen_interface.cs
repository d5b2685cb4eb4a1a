/*
 * Shows saved progress on a scene-selection screen, all read from PlayerPrefs: star progress and
 * crowns for the current scene, a rank from the total score, and the star total across scenes.
 * Start restores the last opened scene and fills every display. It also creates the reward popup,
 * hidden and scaled down. next_level and prev_level step through scenes and refresh the display,
 * but only when more than 0.4 seconds have passed since the last step. Update keeps that timer
 * running. buy_hint opens the popup for a hint reward.
 */
using UnityEngine;
using UnityEngine.UI ; 
using UnityEngine.SocialPlatforms;

[System.Serializable]
public class level_screen_interface : MonoBehaviour
{
	int current_scene = 1  ; 
	public Text level_progres ; 
	public Text scene ; 
	public Image[] Crown_place  ; 
	public Text Rank ; 
	public Text Shadow_Rank ; 
	/// <summary>
	/// The rank n threshold is this value times n.
	/// </summary>
	public int first_rank_target_score = 100000  ; 
	public int factor_to_add_in_rank  = 50000 ; 
	int target_rank_score  ; 
	int current_rank = 1 ; 
	int current_total_score  ; 
	
	public Image Level_progres_bar  ; 
	public Image score_progres_bar  ; 
	public Text total_stars ; 
	public Text shadow_total_stars ; 
	public int total_stars_value  ; 
	
	public Animator HintAnimator;
	public Text morestarTag;
	
	public GameObject MoreHintsPopup ; 
	/// <summary>
	/// Seconds since the last scene step; it is reset on each accepted step.
	/// </summary>
	float time_for_click = 0  ; 
	public virtual void  HintAnimationTrue  (  )
	{
	    HintAnimator.gameObject.SetActive (true) ; 
	}

	public virtual void  HintAnimationfalse  (  )
	{
		HintAnimator.gameObject.SetActive (false) ; 
	}	
	

	public virtual void Start ()
	{
		current_scene = PlayerPrefs.GetInt ("LastOpenedScene" , 1) ; 
		Update_interface () ; 
		
		
		current_total_score = PlayerPrefs.GetInt ("TotalScore") ; 
		Calculating_rank () ; 

		calculating_total_stars () ; 

		HintAnimationTrue();
		MoreHintsPopup = Instantiate (Resources.Load ("Reward_PopUp")) as GameObject ; 

		MoreHintsPopup.SetActive (false) ; 

		MoreHintsPopup.transform.position = new Vector3 (0 , 0 , -2) ; 

		// The prefab's scale is reduced a hundredfold to fit this screen.
		MoreHintsPopup.transform.localScale = new Vector3 (MoreHintsPopup.transform.localScale.x/100 ,
		                                                   MoreHintsPopup.transform.localScale.y/100 , MoreHintsPopup.transform.localScale.z/100) ; 
		
	}
	
	public virtual void Update ()
	{
		time_for_click += Time.deltaTime  ; 
	}
	public virtual void   Update_interface  (  )
	{
		float stars = 0 ; 
		float levelProgress = 0;
		for (int i = 0 ; i < 3 ; i ++ ) 
		{
			stars += PlayerPrefs.GetFloat ("star value" + current_scene  + i, 0); 
		}
		
		scene.text = current_scene.ToString () ; 
		
		// Fifteen stars count as complete; for example, 9 stars give 60 percent, and anything
		// above 15 is capped at 100.
		levelProgress = stars / 15 * 100 ; 
		
		if (levelProgress > 100) 
		{
			levelProgress =100 ; 
		}
		Level_progres_bar.fillAmount = levelProgress/100 ;
		level_progres.text = levelProgress.ToString("F0") ; 
		Debug.Log ("level prog: " + levelProgress  ) ; 
		
		calculating_crown (levelProgress) ; 
	}
	
	public virtual void   Calculating_rank  (  )
	{
		target_rank_score = first_rank_target_score * current_rank ; 
		Debug.Log ("target rank score: " + target_rank_score) ; 
		// Example with 100000 per rank: a score of 250000 passes 100000 and 200000, stopping at
		// rank 3 with a target of 300000 and a bar about 0.83 full. A score of exactly 200000
		// stays at rank 2 with a full bar.
		while (current_total_score > target_rank_score)
		{
			current_rank ++ ; 
			target_rank_score = first_rank_target_score * current_rank ; 
		}

		Shadow_Rank.text = Rank.text = current_rank.ToString () ; 

		score_progres_bar.fillAmount = (float)current_total_score / target_rank_score ; 
	}
	
	public virtual void   calculating_crown  ( float  star_percentage  )
	{
		// Crowns turn white one by one at 50, 75 and 100 percent.
		if (star_percentage < 50) 
		{
			Crown_place [0].color = Color.black ; 
			Crown_place [1].color = Color.black ; 
			Crown_place [2].color = Color.black ; 
		}
		else if (star_percentage >= 50 && star_percentage < 75) 
		{
			Crown_place [0].color = Color.white ; 
			Crown_place [1].color = Color.black ; 
			Crown_place [2].color = Color.black ; 
			
		}
		
		else  if (star_percentage >= 75 && star_percentage < 100) 
		{
			Crown_place [0].color = Color.white ; 
			Crown_place [1].color = Color.white ; 
			Crown_place [2].color = Color.black ; 
		}
		
		else if (star_percentage >= 100 )
		{
			Crown_place [0].color = Color.white ; 
			Crown_place [1].color = Color.white ; 
			Crown_place [2].color = Color.white ; 
		}
	}
	
	public virtual void   calculating_total_stars  (  )
	{
		int star_holder = 0 ; 
		// Covers scenes 1 to 10 and levels 0 to 2. The total adds to its current value, so
		// calling this twice counts the stars twice.
		for (int i = 1 ; i < 11 ; i ++ ) 
		{
			for (int j = 0 ; j < 3 ; j ++ ) 
			{
				// Saved floats are truncated to whole stars.
				star_holder = (int) PlayerPrefs.GetFloat ("star value" + i.ToString() + j  , 0); 
				total_stars_value += star_holder ; 
			}
		}
		
		shadow_total_stars.text = total_stars.text = total_stars_value.ToString () ; 
	}
	
	public virtual void   next_level  (  )
	{
		if (time_for_click > 0.4f)
		{
			current_scene ++ ; 

			Update_interface () ; 
			time_for_click = 0 ; 
		}
	}
	
	
	public virtual void   prev_level  (  )
	{
		if (time_for_click > 0.4f)
		{
			current_scene -- ; 
			Update_interface () ; 
			time_for_click = 0 ; 
		}
	}

	public virtual void  buy_hint  (  )
	{
		// The popup is only set up when it is not already showing.
		if 	( MoreHintsPopup.active == false) 
		{
			
			MoreHintsPopup.SetActive (true) ; 
			
			MoreHintsPopup.GetComponentInChildren <RewardPopUp >().RewardType = RewardTypes.Hint ; 
			MoreHintsPopup.GetComponentInChildren <RewardPopUp >().InitializePopup () ; 
		}
	}

	public virtual void  MoreStarsTag  (  )
	{
		Color a = morestarTag.color ; 
		a.a = 1 ; 
		morestarTag.color = a ; 
		morestarTag.canvasRenderer.SetAlpha(1.0f);
		// The tag is made fully visible again, then fades out over 3 seconds regardless of time
		// scale.
		morestarTag.CrossFadeAlpha(0,3.0f,true);

	}
	public virtual void Main ()
	{
		// Show repeats every 4 seconds and hide every 5, both starting after 0.2 seconds, so the
		// two drift in and out of step.
		InvokeRepeating ("HintAnimationTrue" , 0.2f , 4.0f) ; 
		InvokeRepeating ("HintAnimationfalse" , 0.2f , 5.0f) ; 
		
	}
}
