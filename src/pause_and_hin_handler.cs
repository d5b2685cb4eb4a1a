/*
 * Links this object's Button to the HUDManager on the main camera and forwards pause and hint
 * presses to it.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class pause_and_hin_handler : MonoBehaviour
{
	public HUDManager hud_manager;
	public GameObject[] hints_no;
	// Use this for initialization
	public virtual void Start () {
		// Set here because Initialize_buttons, called next, uses it.
		hud_manager = (HUDManager)Camera.main.gameObject.GetComponent(typeof(HUDManager));
		Initialize_buttons();
	}
	
	public virtual void Initialize_buttons ()
	{
		hud_manager.Initialize_buttons((Button)GetComponent(typeof(Button)), hints_no);
	}
	
	public virtual void hint_button ()
	{
		((Button)GetComponent(typeof(Button))).interactable = false;
		hud_manager.hint_button_pressed((Button)GetComponent(typeof(Button)));
	}
	
	public virtual void pause_button ()
	{
		((Button)GetComponent(typeof(Button))).interactable = false;
		hud_manager.pause_button_pressed((Button)GetComponent(typeof(Button)));
	}
}
