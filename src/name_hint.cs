/*
 * Shows a one-line name hint at the caller's height, sizes its background to the text, and steps
 * the Animator's "State" integer from 1 to 2 and then back to 0 over a timed coroutine.
 * Deactivate_name_hint hides the hint by moving it rather than stopping the coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ;

[System.Serializable]
public class name_hint : MonoBehaviour
{
	
	public Text english_hint ; 
	

	public Image background_img ; 
	
	public RectTransform HintObj ; 

  public GameObject arrow_tutorial ; 

	public float setwidth ; 
	
	public virtual IEnumerator Initialize_values_and_activate( string eng_name , Vector3 position)
	{
		// State 1 or 2 means a hint is showing or closing, so new requests are dropped until State
		// returns to 0.
		if (GetComponent <Animator> ().GetInteger ("State") == 1 || GetComponent <Animator> ().GetInteger ("State") == 2)
		{
			yield break ; 
		}
		GetComponent <Animator> ().SetInteger ("State", 1) ; 
		if (arrow_tutorial != null && arrow_tutorial.activeSelf ) 
		{
			arrow_tutorial.SetActive (false) ; 
		}
		if (eng_name != null) 
		{
			english_hint.text = eng_name ; 
		}
		
		else
		{
			english_hint.text = " ";
		}
		
		
		// The background is padded by 10 units in width and 3 in height around the text's
		// preferred size.
		background_img.rectTransform.sizeDelta  = new Vector2 (english_hint.preferredWidth + 10, background_img.rectTransform.sizeDelta.y) ; 
		
		background_img.rectTransform.sizeDelta = new Vector2 (background_img.rectTransform.sizeDelta.x , english_hint.preferredHeight + 3) ; 
		
		// Pins HintObj to its parent's left edge with zero inset and size; only its y then comes
		// from the caller's position.
		HintObj.SetInsetAndSizeFromParentEdge (RectTransform.Edge.Left , 0 , 0) ;
		
		Debug.Log (background_img.rectTransform.sizeDelta.x/25) ; 
		
		HintObj.position = new Vector3 (HintObj.position.x , position.y , HintObj.position.z) ; 
		
		// The hint stays in State 1 for 2 s and in State 2 for 0.2 s before resetting to 0.
		yield return new WaitForSeconds (2) ; 
		GetComponent <Animator> ().SetInteger ("State", 2) ; 

		yield return new WaitForSeconds (0.2f) ; 
		GetComponent <Animator> ().SetInteger ("State", 0) ; 
		
		
		
		
	}
	
	
	
	
	public virtual void Deactivate_name_hint ()
	{
		// Moves the hint 300 units below its parent instead of disabling it, so the running
		// coroutine and Animator are not interrupted.
		transform.position = new Vector3 (transform.position.x , transform.parent.position.y - 300 , transform.position.z) ; 
	}
	public virtual void Main () {}
}
