/*
 * Attached to each name text in the list. Pressing it asks the list to show that name's hint, and
 * releasing it hides the hint. On the NamesHighlight message sent by assign_name, it fits a
 * background to the text's width. When that background's left edge is not more than 10 units right
 * of the left edge of the root's first child, it asks the parent to show the full-name guide.
 */
using UnityEngine;
using UnityEngine.UI ; 

[ System.Serializable   ]
public class  name_in_list : MonoBehaviour 
{
	
	
	private hidden_object_name_UI_test name_list ;
	public Button button_ ; 
	public Image background_img  ; 
	
	
	public virtual void   Start  (  )
	{
		 name_list = FindObjectOfType (typeof (hidden_object_name_UI_test)) as hidden_object_name_UI_test ; 
		// The first child is expected to be the highlight background, hidden until needed.
		background_img = (transform.GetChild (0) ).GetComponent (typeof (Image)) as Image ; 
		if (background_img != null) 
		{
			background_img.gameObject.SetActive (false) ; 
		}
		
	}	
	
	// Mouse functions
	
	public virtual void   OnMouseDown  (  )
	{
		transform.parent.SendMessage ("DisableViewfullimagePopup") ; 
		name_list.activate_name_hint (gameObject.name) ; 
	}
	
	public virtual void   OnMouseUp  (  )
	{
		
		name_list.DeActivate_hint();
	}
	
	
	
	
	// Highlights the option text 
	
	public virtual void   NamesHighlight  (  )
	{
		// The background is sized to the text's preferred width plus 10 units of padding.
		background_img.rectTransform.sizeDelta = new Vector2(GetComponent<Text>().preferredWidth + 10, background_img.rectTransform.sizeDelta.y) ; 
		
		
		
		
		Vector3[] positions 
		= new Vector3[4];
		background_img.rectTransform.GetWorldCorners (positions);    
		
		Vector3[] positions1 =new Vector3[4] ; 
		
		transform.root.GetChild (0).GetComponent <RectTransform > ().GetWorldCorners (positions1) ; 
		
		// Corner 0 is the bottom-left, so this compares left edges.
		if (!(positions [0].x - positions1 [0].x > 10))
		{
			transform.parent.SendMessage ("EnableViewFullNameGuide" , transform.position) ; 
		}
		
	}
	public virtual void Main () {}
}
