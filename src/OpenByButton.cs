/*
 * Toggles the HUD's pause menu when the configured key is released, and keeps the game manager's
 * triggered action in step: opening the menu sets Game_Paused and closing it sets None.
 */
using UnityEngine;

[System.Serializable]
public class OpenByButton : MonoBehaviour {
	public GameObject pause_menu;
	public KeyCode buttonCode = KeyCode.Escape;

	
	public void Update () {
	
		if(Input.GetKeyUp(buttonCode))
		{
			GameManager game_manager = (GameManager) FindObjectOfType(typeof(GameManager));
			HUDManager hud =  (HUDManager) FindObjectOfType(typeof(HUDManager));

			pause_menu = hud.pauseMenu;

			TriggeredAction ta = game_manager.GetTriggeredAction();

			// Any of these four actions ends the handler before the menu is touched, so the key
			// does nothing while one of them is current.
			if(ta == TriggeredAction.Game_Paused || ta== TriggeredAction.Game_Won || ta== TriggeredAction.Game_Lost || ta== TriggeredAction.Game_PreStart){
				return;
			}
			
			if(pause_menu){
				if(!pause_menu.activeInHierarchy){
					pause_menu.SetActive(true);
					if(game_manager){
						game_manager.SetTriggeredAction(TriggeredAction.Game_Paused);
					}
				}else{
					pause_menu.SetActive(false);
					if(game_manager){
						game_manager.SetTriggeredAction(TriggeredAction.None);
					}
				}
			}
		}


	}

	// endof Update -----------------------------------------------------------------------
}
