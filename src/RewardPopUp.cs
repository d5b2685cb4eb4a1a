/// <summary>
/// Offers a video in exchange for a reward and then grants it. InitializePopup must run first: it
/// looks up the GameManager, chooses which buttons to show from whether AvailableObject is active,
/// and sets the offer text by sending a tag string for the reward type. YesButtonPressed asks the
/// object tagged "admob" to play a video, grants the reward for RewardType, and closes through
/// NoButtonPressed, which clears the triggered action and removes the parent popup.
/// </summary>
[System.Serializable]
public class RewardPopUp : UnityEngine.MonoBehaviour {
	public RewardTypes RewardType;
	GameManager gameManager;
	HUDManager HudManager;
	public UnityEngine.GameObject watchbtn;
	public UnityEngine.GameObject availabiltycheck;
	public UnityEngine.GameObject AvailableObject;
	public UnityEngine.UI.Text OfferMessage;
	public UnityEngine.GameObject VideoMessage;
	public UnityEngine.GameObject VideoNotAvailableMessage;
	public UnityEngine.GameObject VideoIcon;
	public UnityEngine.GameObject YesButton;
	public UnityEngine.GameObject NoButton;
	public UnityEngine.GameObject OkButton;
	public void InitializePopup () {
		gameManager = (GameManager)UnityEngine.GameObject.FindObjectOfType (typeof(GameManager));
		HudManager = (HUDManager)UnityEngine.GameObject.FindObjectOfType (typeof(HUDManager));
		// AvailableObject's active state is the only availability test here; when it is off, a
		// DoubleScore offer closes at once instead of showing the not-available message.
		if (AvailableObject.active) {
			VideoNotAvailableMessage.SetActive (false);
			VideoIcon.SetActive (true);
			YesButton.SetActive (true);
			NoButton.SetActive (true);
			OkButton.SetActive (false);
		} else {
			if (RewardType != RewardTypes.DoubleScore) {
				VideoMessage.SetActive (false);
				VideoNotAvailableMessage.SetActive (true);
				VideoIcon.SetActive (false);
				YesButton.SetActive (false);
				NoButton.SetActive (false);
				OkButton.SetActive (true);
			} else StartCoroutine (NoButtonPressed ());
		}
		if (RewardType == RewardTypes.Hint) OfferMessage.gameObject.SendMessage ("SetTagString", "MoreHintsTag");
		else if (RewardType == RewardTypes.Click) OfferMessage.gameObject.SendMessage ("SetTagString", "MoreClicksTag");
		else if (RewardType == RewardTypes.DoubleScore) OfferMessage.gameObject.SendMessage ("SetTagString", "DoubleScore");
		else if (RewardType == RewardTypes.TimeTrail) OfferMessage.gameObject.SendMessage ("SetTagString", "BuyTime");
	}

	public void YesButtonPressed () {
		ShowVideoAdsUnRewarded ();
		UnityEngine.Input.ResetInputAxes ();
		if (RewardType == RewardTypes.Hint) {
			// Hints rise by one but are capped at 4; a stored value above 4 is reset to 4, and a
			// missing key counts as 4, so nothing is added.
			if (UnityEngine.PlayerPrefs.GetInt ("HintsRemaining", 4) < 4) UnityEngine.PlayerPrefs.SetInt ("HintsRemaining", UnityEngine.PlayerPrefs.GetInt ("HintsRemaining", 4) + 1);
			else UnityEngine.PlayerPrefs.SetInt ("HintsRemaining", 4);
		} else if (RewardType == RewardTypes.Click) {
			// Subtracts 5 from the GameManager's click count; with no GameManager nothing is
			// granted, but the popup still closes.
			if (gameManager != null) gameManager.totalClicks -= 5;
		} else if (RewardType == RewardTypes.DoubleScore) {
			if (gameManager != null) {
				// GetInt with no default returns 0 for a missing key, so in that case the stored
				// score stays 0.
				UnityEngine.PlayerPrefs.SetInt ("TotalScore", UnityEngine.PlayerPrefs.GetInt ("TotalScore") * 2);
				gameManager.SetTriggeredAction (TriggeredAction.None);
			}			
		} else if (RewardType == RewardTypes.TimeTrail) {
			if (gameManager != null) {
				gameManager.localtime -= 10;
				gameManager.SetTriggeredAction (TriggeredAction.None);
			}
		} else OfferMessage.text = "Offer is not available";
		StartCoroutine (NoButtonPressed ());
	}

	public System.Collections.IEnumerator NoButtonPressed () {
		UnityEngine.Input.ResetInputAxes();
		if (gameManager != null) { 
            gameManager.SetTriggeredAction(TriggeredAction.None);
		    UnityEngine.Debug.Log("NoButtonPressed: " + gameManager.GetTriggeredAction());
		}
		// Every type except Hint destroys the parent at once; the Hint popup's parent is animated
		// out and only deactivated after 1.1 seconds, so it stays in the scene.
		if (RewardType != RewardTypes.Hint) UnityEngine.GameObject.Destroy(gameObject.transform.parent.gameObject);
		else {
			((UnityEngine.Animator)gameObject.transform.parent.gameObject.GetComponent(typeof(UnityEngine.Animator))).SetBool("Disable",true);
			yield return new UnityEngine.WaitForSeconds(1.1f);
			gameObject.transform.parent.gameObject.SetActive(false);
		}
	}

	public void HintYes () {
		watchbtn.GetComponent<UnityEngine.Collider2D>().enabled = false;
		ShowVideoAds();
		UnityEngine.Input.ResetInputAxes();
	}

	public void HintNo () {
		if (gameManager != null) gameManager.SetTriggeredAction(TriggeredAction.None);
		UnityEngine.Input.ResetInputAxes();
		UnityEngine.GameObject.Destroy(gameObject);
	}

	public void MoreHintsYes () {
		availabiltycheck.SetActive(true);
		// The watch button is dimmed to 30% alpha and its collider turned off, so it cannot be
		// tapped again during the one second before the parent is destroyed.
		watchbtn.GetComponent<UnityEngine.Renderer>().material.color = new UnityEngine.Vector4(1, 1, 1, 0.3f);
		watchbtn.GetComponent<UnityEngine.Collider2D>().enabled = false;
		ShowVideoAdsUnRewarded();
		// With a GameManager present this doubles the stored TotalScore; only without one does it
		// add a hint, capped at 4 as in YesButtonPressed.
		if (gameManager != null) {
			UnityEngine.PlayerPrefs.SetInt("TotalScore", UnityEngine.PlayerPrefs.GetInt("TotalScore") * 2);
			gameManager.SetTriggeredAction(TriggeredAction.None);
		} else {
			if (UnityEngine.PlayerPrefs.GetInt("HintsRemaining", 4) < 4) UnityEngine.PlayerPrefs.SetInt("HintsRemaining", UnityEngine.PlayerPrefs.GetInt("HintsRemaining", 4) + 1);
			else UnityEngine.PlayerPrefs.SetInt("HintsRemaining", 4);
		}
		UnityEngine.GameObject.Destroy(gameObject.transform.parent.gameObject, 1);
	}

	public void MoreHintsNo () {
		UnityEngine.GameObject.Destroy(gameObject, 1);
	}

	public void ShowVideoAdsUnRewarded () {
		UnityEngine.GameObject AdsManager = UnityEngine.GameObject.FindGameObjectWithTag("admob");
		if (AdsManager != null) AdsManager.SendMessage("ShowVideoAdsAchievement");
	}

	public void ShowVideoAds () {
		UnityEngine.GameObject AdsManager = UnityEngine.GameObject.FindGameObjectWithTag("admob");
		if (AdsManager != null) AdsManager.SendMessage("ShowVideoAdsAchievement");
	}

	public void Main () {}
}
