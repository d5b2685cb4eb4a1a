/*
 * Fades a UI canvas inversely to this object's sprite and blocks canvas input until this component
 * is disabled. Start picks the canvas once, Update copies the fade each frame, and OnDisable
 * restores input and full opacity. The canvas needs a CanvasGroup, which every step casts
 * directly.
 */
using UnityEngine;

[System.Serializable]
public class Crossfade_ : MonoBehaviour
{
	public Canvas canvas_;
	
	public virtual void  Start (){
		// Three lookups run in order, each only while no canvas has been found: a
		// level_screen_interface's own object, then a hidden_object_name_UI_test's parent, then a
		// GamePlayInfoUpdate's grandparent.
		if((level_screen_interface)GameObject.FindObjectOfType(typeof(level_screen_interface)) != null && ((level_screen_interface)GameObject.FindObjectOfType(typeof(level_screen_interface))).gameObject.GetComponent(typeof(Canvas))) 
			canvas_ = (Canvas)((level_screen_interface)GameObject.FindObjectOfType(typeof(level_screen_interface))).gameObject.GetComponent(typeof(Canvas));
		if(canvas_ == null && (hidden_object_name_UI_test)GameObject.FindObjectOfType(typeof(hidden_object_name_UI_test))!=null && ((hidden_object_name_UI_test)GameObject.FindObjectOfType(typeof(hidden_object_name_UI_test))).gameObject.transform.parent.GetComponent(typeof(Canvas))!=null) 
			canvas_ = (Canvas)((hidden_object_name_UI_test)GameObject.FindObjectOfType(typeof(hidden_object_name_UI_test))).gameObject.transform.parent.GetComponent(typeof(Canvas));
		if(canvas_ == null && (GamePlayInfoUpdate)GameObject.FindObjectOfType(typeof(GamePlayInfoUpdate)) && ((GamePlayInfoUpdate)GameObject.FindObjectOfType(typeof(GamePlayInfoUpdate))).gameObject.transform.parent.parent.GetComponent(typeof(Canvas))) 
			canvas_ = (Canvas)((GamePlayInfoUpdate)GameObject.FindObjectOfType(typeof(GamePlayInfoUpdate))).gameObject.transform.parent.parent.GetComponent(typeof(Canvas));
		if(canvas_ != null)
		 ((CanvasGroup)canvas_.GetComponent(typeof(CanvasGroup))).interactable = false;
	}
	
	public virtual void  Update (){
		if(canvas_ != null)
			((CanvasGroup)canvas_.GetComponent(typeof(CanvasGroup))).alpha = 1 - ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color.a;
	}
	
	public virtual void OnDisable()
	{
		if(canvas_ != null)
		{
			((CanvasGroup)canvas_.GetComponent(typeof(CanvasGroup))).interactable = true;
			((CanvasGroup)canvas_.GetComponent(typeof(CanvasGroup))).alpha = 1;
		}
	}
}
