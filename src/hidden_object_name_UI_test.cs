/*
 * Fills a row of on-screen slots with the scene's hidden objects, shown either as localized names
 * or as black silhouettes. Assign_Display_List reads the object count from the scene's
 * ObjectsInitializer, limits the slots in use to the slot array length, and then fills each slot.
 * Each object that is not null gets its slot index and is activated. Later, ReAssign puts the next
 * unshown object into a freed slot, or blanks the slot once none remain. InUse_Objects and
 * remaining_Objects carry that progress between calls. Name hints are only shown or hidden in text
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class hidden_object_name_UI_test : MonoBehaviour
{
	public DisplayTypes DisplayType ; 
	/// <summary>
	/// Count taken from ObjectsInitializer.objects_num when the list is filled.
	/// </summary>
	private int total_Objects ; 
	/// <summary>
	/// Number of objects given a slot so far; ReAssign also uses it as the index of the next object
	/// to show.
	/// </summary>
	private int InUse_Objects ; 
	/// <summary>
	/// Objects still waiting for a free slot; it stays 0 when every object fit at first.
	/// </summary>
	private int remaining_Objects ; 
	public float silhouetteScale = 1;
	/// <summary>
	/// Built by assign_text_length from the first entries of names_text; activate_name_hint
	/// searches it.
	/// </summary>
	public Text[] names ;
	public Text[] names_text ;
	public GameObject[] images_list ;
	public int count_objects_assigned = 0 ;
	private  ObjectsInitializer object_initializer ;





	public GameObject obj_to_choose ;



	public xmllanguage xmllanguage_;

	private name_hint name_hint_object ;






	public virtual void   Awake  (  )
	{
	 xmllanguage_ = FindObjectOfType (typeof (xmllanguage)) as xmllanguage;
		object_initializer = FindObjectOfType (typeof (ObjectsInitializer)) as ObjectsInitializer;
		name_hint_object = FindObjectOfType (typeof (name_hint)) as name_hint;
		
	}

	public virtual void Start ()
	{
	
		
	}
	public virtual void   Assign_Display_List  ()
	{
		object_initializer = FindObjectOfType (typeof (ObjectsInitializer)) as ObjectsInitializer;
		
		// Both the initializer and its object array are needed, or nothing is filled and an error
		// is logged.
		if ((object_initializer != null) 	&& (object_initializer.Hidden_objects != null)) 
		{
			total_Objects = object_initializer.objects_num  ;
			
			switch (DisplayType)
			{
				case DisplayTypes.regular  : 
					assign_text_length ()  ; 
					perform_assigning_texts ()  ; 	
				break ; 
				
				case DisplayTypes.silhouette  : 
					assign_silhouette_length ()  ; 
					perform_assigning_silhouette ()  ; 
				break ; 
				// An unrecognized type falls back to regular for later calls, but no slot is
				// filled on this call.
				default  :
					DisplayType = DisplayTypes.regular ; 
				break ; 
			}
		} 
		else 
		{
			Debug.LogError ("initializer not found or objects not found \n" + object_initializer  );
		}
	}

	public virtual void   perform_assigning_silhouette  ()
	{
		for (int i = 0 ; i < InUse_Objects ; i ++) 
		{
			// The slot is filled even for a null entry, which blanks it. Index and activation are
			// only applied when the entry is not null.
			assign_Silhouette_objects (object_initializer.Hidden_objects [i] , i )  ; 
			if (object_initializer.Hidden_objects [i] != null)
			{
				Assign_activeObject_index_val (object_initializer.Hidden_objects [i] , i )  ; 
				Activate_activeObject (object_initializer.Hidden_objects [i] )  ; 	
			}
		}
	}

	public virtual void   perform_assigning_texts  ()
	{
		for (int i = 0 ; i < InUse_Objects ; i ++) 
		{
			 // A null entry clears the slot's text; only non-null entries are indexed and
			 // activated.
			 assign_name (object_initializer.Hidden_objects [i] , i )  ; 
			if (object_initializer.Hidden_objects [i] != null)
			{
			Assign_activeObject_index_val (object_initializer.Hidden_objects [i] , i )  ; 
			Activate_activeObject (object_initializer.Hidden_objects [i] )  ; 	
			}
		}
	}

	public virtual void   assign_Silhouette_objects  ( ActiveObject  @object  ,   int  index  )
	{
		if (@object == null) 
		{
			// A missing object hides the slot's image instead of removing it.
			images_list [index].gameObject.GetComponent<Image>().enabled = false ;
		} 
		
		else 
		{
			if  (!images_list [index].gameObject.GetComponent<Image>())
			{
				images_list [index].AddComponent <Image>()  ; 
			}
			// The object's Renderer must be a SpriteRenderer for this cast to yield a sprite.
			images_list [index].GetComponent<Image>().sprite = (@object.GetComponent <Renderer> ()  as SpriteRenderer).sprite ;
			
			
			// Both axes are divided by the same 150, so only the width-to-height ratio matters
			// below.
			Vector2 scale =new Vector2 (( @object.GetComponent <Renderer> ().bounds.size.x /150 )
			,	(@object.GetComponent <Renderer> ().bounds.size.y /150) )	
			;
 			
			// Worked case: bounds 300x150 give scale 2x1 and temp 2. The slot first shrinks to
			// silhouetteScale/2 on all axes, then x is set back to silhouetteScale, so the image
			// keeps a 2:1 shape. Equal sides skip both branches and leave the previous scale in
			// place.
			if (scale.x > scale.y) 
			{
				float temp = scale.x /scale.y ; 
				
				images_list [index].transform.localScale = Vector3.one * silhouetteScale / temp  ;
				
				float side = images_list [index].GetComponent <Image >()
					.rectTransform.localScale.x * temp ; 
				
				Vector3 localScale = images_list [index].GetComponent <Image >()
					.rectTransform.localScale ; 
				localScale.x = side ; 
				images_list [index].GetComponent <Image >()
					.rectTransform.localScale = localScale ; 
			} 
			else if (scale.y > scale.x) 
			{
				float temp = scale.y /scale.x ; 
				
				images_list [index].transform.localScale = Vector3.one * silhouetteScale / temp  ;
				
				float side = images_list [index].GetComponent <Image >()
					.rectTransform.localScale.y * temp ; 
				
				Vector3 localScale = images_list [index].GetComponent <Image >()
					.rectTransform.localScale ; 
				localScale.y = side ; 
				images_list [index].GetComponent <Image >()
					.rectTransform.localScale = localScale ; 
				
			}
			// Tinting black over the sprite is what produces the silhouette look.
			images_list [index].gameObject.
				GetComponent<Image>().color = Color.black;
		}
	}

	public virtual void   assign_silhouette_length  ()
	{
		// Example: 12 objects and 8 image slots give remaining_Objects 4 and InUse_Objects 8.
		if (total_Objects <= images_list.Length) 
		{
			InUse_Objects = total_Objects ; 
		} 
		else 
		{
			remaining_Objects = total_Objects  - (images_list.Length ) ; 
			InUse_Objects = total_Objects - (remaining_Objects )  ; 
		}
	}


	public virtual void   assign_name  ( ActiveObject  @obj  ,   int  index  )
	{
		if  (@obj == null) 
		{
			names [index].text = string.Empty ;
		} 
		else {
			if (xmllanguage_ != null) 
			{
				 // The object's name is the lookup key for the localized word. NamesHighlight is
				 // handled by name_in_list on the text object.
				 names [index].text = xmllanguage_.GetLanguageWord (@obj.name);
				names[index].gameObject.SendMessage("NamesHighlight") ; 
			} 
			
			else
			{
				Debug.LogError ("xlm language not found: " + xmllanguage_);
			}
		}
	}
	public virtual void   Assign_activeObject_index_val  ( ActiveObject  obj  ,   int  index_val  )
	{
		// No null check here, so callers must pass a real object.
		obj.place_index = index_val ; 
	}

	public virtual void   assign_text_length  ()
	{
		if (total_Objects <= names_text.Length) 
		{
			InUse_Objects = total_Objects ; 
		} 
		else 
		{
			remaining_Objects = total_Objects  - (names_text.Length  ) ; 
			InUse_Objects = total_Objects - (remaining_Objects )  ; 

		} 
		// names is rebuilt to exactly InUse_Objects entries, so text mode only touches the slots
		// in use.
		names = new Text [InUse_Objects] ;
		for (int i = 0 ; i < InUse_Objects  ; i ++)
		{
			names [i] = names_text [i] ;
		}
	}


	public virtual void   ReAssign  (int  index   )
	{
		// index is the slot being freed. Example: with InUse_Objects 8 and remaining_Objects 4,
		// object 8 goes into that slot, remaining_Objects becomes 3 and InUse_Objects becomes 9.
		if (remaining_Objects > 0) 
		{
			if (DisplayType == DisplayTypes.silhouette) 
			{
				assign_Silhouette_objects (object_initializer.Hidden_objects [InUse_Objects] , index )  ; 
				remaining_Objects -- ; 
			} 
			else 
			{
				assign_name (object_initializer.Hidden_objects [InUse_Objects] , index )  ; 
				remaining_Objects -- ; 
			}
			Assign_activeObject_index_val (object_initializer.Hidden_objects [InUse_Objects] , index )  ; 
			Activate_activeObject (object_initializer.Hidden_objects [InUse_Objects] )  ; 	

			InUse_Objects  ++ ;

		} 
		else 
		{
			if (DisplayType == DisplayTypes.silhouette) 
			{
				assign_Silhouette_objects (null , index )  ; 
			} 
			else 
			{
				assign_name (null , index )  ; 
			}
		}


	}
	public virtual void   Activate_activeObject  ( ActiveObject  @object  )
	{
		@object.Activate (true) ; 
	}

	public virtual Vector3   Get_Object_to_Choose  ( ActiveObject  @object  )
	{
		// The result depends only on obj_to_choose's position, treated as screen coordinates and
		// converted through the main camera.
		return Camera.main.ScreenToWorldPoint (obj_to_choose.transform.position) ; 
	}
	public virtual void activate_name_hint (string obj_name)

	{
		// Silhouette mode has no name texts, so hints are skipped.
		if (DisplayType == DisplayTypes.silhouette)
		{
			return ; 
		}
		for (int i = 0 ; i < names.Length ; i ++) 
		{
			// Slots are matched by their GameObject name, which name_in_list passes from its own
			// object. Every match starts a hint coroutine using the slot's text and position.
			if (names[i].gameObject.name == obj_name ) 
			{
				
        StartCoroutine(name_hint_object.Initialize_values_and_activate(names[i].GetComponent<Text>().text , names[i].rectTransform.position));
				
			}
		}
	}

	public virtual void DeActivate_hint ()
	{
		if (DisplayType == DisplayTypes.silhouette)
		{
			return ; 
		}
		name_hint_object.Deactivate_name_hint () ; 
	}


	public virtual void Main () {}
}
