/*
 * Locks or unlocks the levels of one scene on a level-select screen, based on stars saved in
 * PlayerPrefs, and loads a level's scene when its button calls in. Start gives level i a cost of i
 * and adds up the three saved star values for scene_no. It then darkens and disables every level
 * from 1 upward whose cost exceeds that total, placing its lock icon. Level 0 is instead locked by
 * Scene_Manager's unlock check for the scene. Buttons for the first three levels load directly,
 * and later ones pass through is_locked first.
 */
using UnityEngine;

[System.Serializable]
public class level_manager : MonoBehaviour
{
	public int[] level_cost ;
	
	public int [] Scene_Level ; 
	
	public SpriteRenderer[] levels;
	private int  totalStars_this_scene = 0 ; 
	public GameObject[] stars;
	public GameObject[] Lock;
	public int scene_no ; 
	public bool unlockAll = false  ; 
	public level_manager()
	{
		
	}
	public virtual void   Start  (  )
	{
		// levels sets the size, so Lock, stars and Scene_Level must be at least as long.
		level_cost = new int[levels.Length ] ;
		// With unlockAll on, every cost stays 0 and the total stays 0, so no level is locked and
		// is_locked always returns false.
		if (unlockAll == false) 
		{
			level_cost [0] = 0 ; 
			for (int i = 1; i < level_cost.Length ; i++) 
			{
				// Costs become 0,1,2,3,...; for example, 2 stars leave levels 3 and up locked.
				level_cost [i] = level_cost [i-1] + 1 ; 
			}
// initiating total stars 
			for (int j = 0 ; j < 3 ; j ++) 
			{
				string key = "star value" + scene_no.ToString() + j.ToString() ; 
				// Stars are stored as floats and truncated here.
				int value = (int ) PlayerPrefs.GetFloat (key , 0) ; 
				
				totalStars_this_scene += value ; 
			}

		// If no Scene_Manager exists, level 0 is shown as locked.
		if (FindObjectOfType (typeof (Scene_Manager)) as Scene_Manager != null && (FindObjectOfType (typeof (Scene_Manager)) as Scene_Manager).IsSceneUnlocked(scene_no))
			{
				Lock [0].SetActive (false ) ; 
			}
			else
			{
				// The lock sits slightly up and right of the level sprite, at z -1.
				Lock [0].transform.position =new Vector3 (levels[0].gameObject.transform.position.x+0.2f,levels [0].gameObject.transform.position.y+0.11f, -1);
	
				Lock[0].GetComponent <Action_btn_argument_call >().IsLockOfLevel = false  ; 
				Lock[0].GetComponent <Action_btn_argument_call >().int_argument = level_cost[0]  ; 
				levels [0].color = Color.black ; 
				Color tempColor = levels [0].color ; 
				tempColor.a = 0.8f ; 
				levels [0].color = tempColor ; 
				// Disabling the collider stops clicks on a locked level.
				levels [0].GetComponent <Collider2D > ().enabled = false ;
				stars [0].gameObject.SetActive (false) ; 
			}

			// Starts at 1 because level 0 is decided by the scene check above.
			for (int i = 1; i < levels.Length ; i++) {

				if (totalStars_this_scene < level_cost [i]) 
				{
					Lock[i].transform.position =new Vector3 (levels[i].gameObject.transform.position.x+0.2f,levels [i].gameObject.transform.position.y+0.11f, -1);
					
					Lock[i].GetComponent <Action_btn_argument_call >().IsLockOfLevel = false  ; 
					Lock[i].GetComponent <Action_btn_argument_call >().int_argument = level_cost[i]  ; 
					
					levels [i].color = Color.black ; 
					
					Color tempColor = levels [i].color ; 
					tempColor.a = 0.8f ; 
					levels [i].color = tempColor ; 
					levels [i].GetComponent <Collider2D > ().enabled = false ;
					stars [i].gameObject.SetActive (false) ; 
				}
			}
		}
	}

	

	public virtual bool   is_locked  ( int  level  )
	{
		// Compares the scene's total stars against the cost, as Start does, and shows the cost popup
		// when locked.
		if (totalStars_this_scene < level_cost [level])
		{
			enable_unlock_info (level ) ; 
			return true ; 
		}
		return false ; 
		

	}

	public virtual void   enable_unlock_info  ( int  level  )
	{
		GameObject popup = Instantiate (Resources.Load ("score_popup")) as GameObject; 

		// The popup prefab must carry a TextMesh, which shows the required star count.
		popup.GetComponent <TextMesh>().text = level_cost[level ].ToString (); 
		
		
	}
	public virtual void   level_01  (  )
	{
		Application.LoadLevel(Scene_Level[0]);
	}

	public virtual void   level_02  (  )
	{
		Application.LoadLevel(Scene_Level[1]);
	}

	public virtual void   level_03  (  )
	{
		Application.LoadLevel(Scene_Level[2]);
	}

	public virtual void   level_04  (  )
	{
		// Levels 0 to 2 skip the check; from here, a locked level shows its cost and does not
		// load.
		if (!is_locked (3 )) 
		{
			Application.LoadLevel(Scene_Level[3]);
		}
	}

	public virtual void   level_05  (  )
	{
		if (!is_locked (4)) 
		{
			  Application.LoadLevel(Scene_Level[4]);
			}	
	}

	public virtual void   level_06  (  )
	{
		if (!is_locked (5)) 
		{
			   Application.LoadLevel(Scene_Level[5]);
			}
	}

	public virtual void   level_07  (  )
	{
		if (!is_locked (6)) 
		{
			   Application.LoadLevel(Scene_Level[6]);
			}
	}

	public virtual void   level_08  (  )
	{
	if (!is_locked (7)) 
		{
			   Application.LoadLevel(Scene_Level[7]);
			}
	}

	public virtual void   level_09  (  )
	{
	if (!is_locked (8)) 
		{
			   Application.LoadLevel(Scene_Level[8]);
			}
	}

	public virtual void   level_10  (  )
	{
	if (!is_locked (9)) 
		{
			   Application.LoadLevel(Scene_Level[9]);
			}
	}

	public virtual void Main () {}
}
