using UnityEngine;

/// <summary>
/// Wrong-tap handler for the background: it counts the miss and shows a marker.
/// </summary>
[System.Serializable]
public class background_click_check : MonoBehaviour 
{
	public GameManager game_manager;
	GameObject wrongclick;
	GameObject interface_;


	public void Start () {
		
		
		// Expects GameManager on the main camera, and On_MouseUp dereferences it.
		game_manager = (GameManager)Camera.main.gameObject.GetComponent(typeof(GameManager)); // GameManager
		
		interface_ = GameObject.Find("Interface_bar_regular_silhouette");

	}

	public void OnMouseDown () {

		// Check if this background is hit, but don't send enemies flying
		Camera.main.gameObject.SendMessage("ReceiveBackgroundClick",gameObject);

	}

	
	// Mouse Button Not pression, managing back colider
	public void On_MouseUp () {
		
		game_manager.totalClicks += 1; // For Below Nivel 6
		game_manager.bonus_bar.decrease_all_bar(); // For Above Nivel 6
		WrongClick();
	}



	public void WrongClick(){
		
		// The marker takes the tap's x and y and keeps the prefab's z. It is destroyed after 2
		// seconds.
		wrongclick = Instantiate(Resources.Load("WrongClick")) as GameObject;
		
		Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		var positionWrongclickX = wrongclick.transform.position;
		positionWrongclickX.x = touchPosition.x;
		wrongclick.transform.position = positionWrongclickX;
		
		var positionWrongclick = wrongclick.transform.position;
		positionWrongclick.y = touchPosition.y;
		wrongclick.transform.position = positionWrongclick;
		
		Destroy(wrongclick, 2);
	}

	
	
}
