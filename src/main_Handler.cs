using UnityEngine;

/// <summary>
/// The game state of a menu scene, and its pause pop-up, for OpenByButton1.
/// </summary>
[System.Serializable]
public class main_Handler : MonoBehaviour {
	public GameObject pause_popup;
	Game_States game_state = Game_States.none;

	public Game_States GetGameState () { return game_state; }

	public void SetGameState (Game_States state) { game_state = state; }
}
