using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Drives the pause and hint buttons, overlay and end-of-level pop-ups from the GameManager's
/// triggered action each frame.
/// </summary>
[System.Serializable]
public class HUDManager : MonoBehaviour
{
	public GameObject pauseMenu = null;
	public GameObject Options_pop_up = null;
	public Hint activatingHint = null; //make it public so that hintBtn know the hint it is attached too
	public GUISkin guiSkin = null;
	public TextMesh pointsGainedFX;
	public GameObject GameOverFX;
	public GameObject WinFX;
	public GameObject overlay;
	public float sWidth = 0;          	 // The current width of the screen
	public float sHeight = 0;         	 // The current height of the screen
	public Vector2 temp;
	public int hintsused = 0;
	
	public Button pause_button, hint_button;
	public GameObject hint_popup;
	public GameObject[] hints_no;
	private GameManager gameManager = null;
	
	// Use this for initialization
	public virtual void Start ()
	{
		hintsused = 0; //reset the number of hints used in every level
		
		//instantiate pause overlay
		pauseMenu = Instantiate(Resources.Load("Pause_pop-up")) as GameObject;
		
		Options_pop_up = Instantiate(Resources.Load("Options_pop-up")) as GameObject;
		// Must run after both pop-ups are instantiated, because it copies the pause menu's
		// transform and links the two.
		Options_pop_up_setup();
		
		gameManager = FindObjectOfType(typeof(GameManager)) as GameManager; 		// Find the game manager object in the scene
		if (!gameManager) // if it doesn't exist...
			Debug.LogError("System can't find TasksManager, please ensure that you have this component attached to any(and only one) object in scene!");
		
		
		if (pointsGainedFX) pointsGainedFX.gameObject.SetActive(true);
		
		GameOverFX = (GameObject)Instantiate(Resources.Load("lost_Popup"));
		WinFX = (GameObject)Instantiate(Resources.Load("Win_Popup"));
		
		var position = new Vector3(0, 0, -48);
		if (GameOverFX != null)
		{
			GameOverFX.SetActive(false);
			// Only z is forced to -48; x and y keep the prefab's local position.
			position = GameOverFX.transform.localPosition;
			position.z = -48;
			GameOverFX.transform.localPosition = position;
		}
		
		// Reset so WinFX doesn't reuse GameOverFX's position.
		position = new Vector3(0, 0, -48);
		if (WinFX != null)
		{
			WinFX.SetActive(false);
			position = WinFX.transform.localPosition;
			position.z = -48;
			WinFX.transform.localPosition = position;
		}
		
		position = new Vector3(0, 0, 2);
		if (overlay)
		{
			position = overlay.transform.localPosition;
			position.z = 2;
			overlay.transform.localPosition = position;
		}
		
		CachedAds(); //cached the ads, later, used to show up ads
	}
	
	/// <summary>
	/// LateUpdate runs after every Update, so it sees the action set during this frame.
	/// </summary>
	public virtual void LateUpdate ()
	{
		if (!gameManager) return; // The system will return if it doesn't have a reference to the components/object that this script needs
		
		TriggeredAction triggeredAction = gameManager.GetTriggeredAction(); // To get the cached state for the GameManager
		
		//Overlay physics
		if (overlay && triggeredAction != TriggeredAction.Game_Lost && 
		    triggeredAction != TriggeredAction.Game_Won && triggeredAction != TriggeredAction.Game_Paused && triggeredAction != TriggeredAction.Game_PreStart)
		{
			// The buttons are toggled only when the overlay has an Animator; the collider follows
			// the overlay either way.
			if (overlay.GetComponent(typeof(Animator)) != null)
			{
				((Animator)overlay.GetComponent(typeof(Animator))).SetBool("Disable", true);
				enable_pause_button();
				enable_hint_button();
			}
			((Collider2D)overlay.GetComponent(typeof(Collider2D))).enabled = false;
		}
		else if (overlay)
		{
			if (overlay.GetComponent(typeof(Animator)) != null)
			{
				((Animator)overlay.GetComponent(typeof(Animator))).SetBool("Disable", false);
				disable_pause_button();
				disable_hint_button();
			}
			((Collider2D)overlay.GetComponent(typeof(Collider2D))).enabled = true;
		}
		
		Vector3 hintObjectPosition = gameManager.GetLastFoundObjectPosition(); // To get a reference to the last active object position
		
		if (triggeredAction == TriggeredAction.ActiveObject_Found) // If the game manager cached for the state
			hintObjectPosition.z = -1;
		
		StartCoroutine(LevelEnd(triggeredAction));
	}
	
	public virtual IEnumerator  LevelEnd ( TriggeredAction triggeredAction  ){
		if (GameOverFX && WinFX) {
			// Once either pop-up is active, later calls only destroy the hint pop-up.
			if (!GameOverFX.activeSelf && !WinFX.activeSelf) {
				if (triggeredAction == TriggeredAction.Game_Lost) {
					disable_hint_button();
					disable_pause_button();
                    if(GameObject.Find("Interface_bar_regular_silhouette") != null)
                    GameObject.Find("Interface_bar_regular_silhouette").SetActive(false);
				}
					
				
				if (triggeredAction == TriggeredAction.Game_Won) {
					if (hint_popup != null) hint_popup.SetActive(false);
					disable_hint_button();
					disable_pause_button();
					if(GameObject.Find("Interface_bar_regular_silhouette") != null)
                    GameObject.Find("Interface_bar_regular_silhouette").SetActive(false);
					// The win pop-up appears one second after the buttons are disabled.
					yield return new WaitForSeconds(1.0F);
					WinFX.SetActive(true);
				} else if(triggeredAction == TriggeredAction.Game_Lost) {
					if (hint_popup != null) {
						Debug.Log(hint_popup);
						hint_popup.SetActive(false);
					}
					yield return new WaitForSeconds(1.0F);
					GameOverFX.SetActive(true);
				}
			} else {
				if (hint_popup != null)  Destroy(hint_popup);
			}
		}
	}
	
	public virtual void  OnGUI (){
		MenuWindow.AutoResize(1280, 800);
		
		if (!gameManager) return; // The system will return if it doesn't have a reference to the components/object that this script needs
		
		GUI.skin = guiSkin; // a handle to new GUI Skin we have created in unity inspector
		
		TriggeredAction triggeredAction = gameManager.GetTriggeredAction(); // use this value cached from the game manager
		
		switch (triggeredAction)
		{
			//No need to show Button for Pause
			case TriggeredAction.Game_Lost: //if the lost condition is set, the method as option and exit menu
				break;
			case TriggeredAction.Game_Won: //if the win condition is set, the method to play again and exit menu
				break;
			case TriggeredAction.Game_PreStart: //the pre-game level title is set. the method for continue. a visual fx of the tutorial/control in the real gameplay
				break;
			default: //during the real gameplay, draw pause and hint buttons
				
				if (pauseMenu != null && triggeredAction != TriggeredAction.Game_Paused)
				{
					enable_pause_button();
				}
				
				if (activatingHint != null && triggeredAction != TriggeredAction.Game_Paused)
				{
					// With no hints left the button stays enabled, so a press reaches the reward
					// offer in hint_button_pressed.
					if (PlayerPrefs.GetInt("HintsRemaining", 4) < 1)
					{
						enable_hint_button();
					}
					else if (!activatingHint.IsReady())
					{
						//update the button display and disable it if its used again
						hint_button.image.fillAmount = (1-activatingHint.Get_Amount_Filled());
						disable_hint_button();
					}
					else
					{
						enable_hint_button();
					}
				}
				else
				{
					disable_hint_button();
				}
				
				//display the number of hints left for a level, based on the config which define the number of hints for a certain difficulty
				if (triggeredAction != TriggeredAction.Game_Paused && hints_no.Length > 0)
				{
					int i = 0;
					for (i = 0; i < PlayerPrefs.GetInt("HintsRemaining", 4); i++) //remaining hints
						hints_no[i].SetActive(true);
					for (int j = i; j < hints_no.Length; j++) //used hint
						hints_no[j].SetActive(false);
				}
							
				break;
		}
	}
	
	public virtual void  enable_pause_button (){
		if (pause_button != null) pause_button.interactable = true;
	}
	
	public virtual void  disable_pause_button (){
		if (pause_button != null) pause_button.interactable = false;
	}
	
	public virtual void  enable_hint_button (){
		if (hint_button != null) hint_button.interactable = true;
	}
	
	public virtual void  disable_hint_button (){
		if (hint_button != null) hint_button.interactable = false;
	}

	public virtual void  pause_button_pressed ( Button btn  ){
		// Pausing is only accepted from the None state. The pressed button is stored so later
		// enable/disable calls affect it.
		if (gameManager.GetTriggeredAction() == TriggeredAction.None)
		{
			// Fire event game paused, the game will be paused after all other components has processed this event.
			gameManager.SetTriggeredAction(TriggeredAction.Game_Paused);
			pauseMenu.SetActive(true);
			disable_pause_button();
			pause_button = btn;
		}
	}
	
	//it is called to initialize the buttons
	public virtual void Initialize_buttons (Button btn, GameObject[] hints_no_){
		// For a component, name and gameObject.name are the same, so both checks compare the
		// GameObject's name.
		if (btn != null) {
			if (btn.name == "Pause") pause_button = btn;
			if (btn.gameObject.name == "Hint") hint_button = btn;
		} else {
			Debug.LogError("button not found");		
		}
	
		// An empty array keeps the previous icons. Otherwise the array is copied, so the caller's
		// array can change without affecting these icons.
		if (hints_no_.Length > 0)
		{
			hints_no = new GameObject[hints_no_.Length];
			for (int i = 0; i < hints_no_.Length; i++)
				hints_no[i] = hints_no_[i];
		}
	}
	
	/// <summary>
	/// The else binds to the innermost if. The reward offer appears only when the game is not won,
	/// lost, paused or showing a hint, and no hints remain.
	/// </summary>
	public virtual void  hint_button_pressed ( Button btn  ){
		if (gameManager.GetTriggeredAction() != TriggeredAction.Game_Won &&
		    gameManager.GetTriggeredAction() != TriggeredAction.Game_Lost)
		if (gameManager.GetTriggeredAction() != TriggeredAction.Game_Paused &&   
		    gameManager.GetTriggeredAction() != TriggeredAction.Hint_Activated)
		if (!(PlayerPrefs.GetInt("HintsRemaining", 4) < 1))
		{
			gameManager.SetTriggeredAction(TriggeredAction.Hint_Activated);
			activatingHint.PointOut();
			// The persisted count drops by one (4 becomes 3) and carries across levels, while
			// hintsused restarts at 0 in each Start.
			PlayerPrefs.SetInt("HintsRemaining", PlayerPrefs.GetInt("HintsRemaining", 4) - 1);
			hintsused++;
			disable_hint_button();
			hint_button = btn;
		}
		else
		{
			gameManager.SetTriggeredAction(TriggeredAction.Game_Paused);
			gameManager.ShowRewardPopUp("hint");
		}
	}
	
	/// <summary>
	/// Requires pauseMenu to be instantiated. The options pop-up starts hidden, placed and scaled
	/// like the pause menu.
	/// </summary>
	public virtual void  Options_pop_up_setup (){
		Options_pop_up.gameObject.SetActive(false);
		Options_pop_up.transform.position = pauseMenu.transform.position;
		Options_pop_up.transform.localScale = pauseMenu.transform.localScale;
		((Options_popup)Options_pop_up.GetComponent(typeof(Options_popup))).menu = pauseMenu;
		((Pause_menu)pauseMenu.GetComponent(typeof(Pause_menu))).Options_popup = Options_pop_up;
	}
	
	public virtual void  CachedAds ()
	{
		// Without an object tagged "admob" nothing is sent. The receiver must implement the named
		// method, or SendMessage logs an error.
		GameObject admobObj = GameObject.FindGameObjectWithTag("admob");
		if (admobObj != null) admobObj.SendMessage("CacheInterstitialNew");
	}
	
	public virtual void  ShowMainMenuAds ()
	{
		GameObject admobObj = GameObject.FindGameObjectWithTag("admob");
		if (admobObj != null) admobObj.SendMessage("ShowVideoAdsAchievement");
	}
	
	public virtual void  ShowMoreGames ()
	{
		GameObject admobObj = GameObject.FindGameObjectWithTag("admob");
		if (admobObj != null) admobObj.SendMessage("Show_More_Apps");
	}
	
	public virtual void  Main (){}
}
