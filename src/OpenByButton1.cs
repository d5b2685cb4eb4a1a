/*
 * Toggles main_Handler's pause_popup on release of the configured key, setting the game state to
 * Paused when it opens or none when it closes.
 */
using UnityEngine;

[System.Serializable]
public class OpenByButton1 : MonoBehaviour {
	public GameObject pause_menu;
	public KeyCode buttonCode = KeyCode.Escape;

	
	public void Update () {
	
		if(Input.GetKeyUp(buttonCode))
		{
			main_Handler game_manager = (main_Handler)FindObjectOfType(typeof(main_Handler));

			pause_menu = game_manager.pause_popup;
			
			Game_States state = game_manager.GetGameState();
			
			// Paused, Win, Lost and PreStart all return early and leave the popup as it is.
			if(state == Game_States.Paused || state== Game_States.Win || state== Game_States.Lost || state== Game_States.PreStart){
				return;
			}
			
			if(pause_menu){
				if(!pause_menu.activeInHierarchy){
					pause_menu.SetActive(true);
					if(game_manager){
						game_manager.SetGameState(Game_States.Paused);
					}
				}else{
					pause_menu.SetActive(false);
					if(game_manager){
						game_manager.SetGameState(Game_States.none);
					}
				}
			}
		}


	}

	// endof Update -----------------------------------------------------------------------
}
