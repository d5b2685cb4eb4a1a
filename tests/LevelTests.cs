/*
 * Drives level scenes through Play's command runner and checks game state, PlayerPrefs and scene
 * objects after each scripted step. Most tests call StartLevel4, which loads level 4, confirms the
 * PreStart popup and waits until play is live. Others load scenes 5 or 6 and first close the
 * promotion popup there. Helpers read the hidden-object list, the name slots and the localized
 * words live, so expectations follow whichever objects the scene set up. The Play constructor
 * clears prefs and reseeds randomness, so values written in one test never reach another.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	static GameManager Game { get { return Get<GameManager>(); } }
	static HUDManager HUD { get { return Get<HUDManager>(); } }
	/// <summary>
	/// Read again on every use, so after a reload it lists the new scene's objects.
	/// </summary>
	static ActiveObject[] Hidden { get { return Get<ObjectsInitializer>().Hidden_objects; } }
	/// <summary>
	/// Slots are numbered from 1, so Slot(1) shows Hidden[0].
	/// </summary>
	static string Slot (int k) { return Find("Name_" + k).GetComponent<Text>().text; }
	/// <summary>
	/// The slots display this localized word, not the raw object name.
	/// </summary>
	static string Word (ActiveObject o) { return Get<xmllanguage>().GetLanguageWord(o.name); }

	/// <summary>
	/// PreStartHoldsPlayUntilOk shows play starts about 1 s after Ok, so the one-second wait lets
	/// later taps and clicks count.
	/// </summary>
	static void StartLevel4 () { Run("load 4", "click PreStart Ok", "wait 1"); }

	static void Tap (params ActiveObject[] objects)
	{
		// One tap per object, by name and in the given order.
		foreach (ActiveObject o in objects) Run("tap " + o.name);
	}

	[Fact]
	public void LevelSetUpListsNamesAndZoomsOnRegularLevels ()
	{
		StartLevel4();
		Assert.Equal(8, Hidden.Select(o => o.name).Distinct().Count());
		Assert.Equal(8, Game.objectsToFind);
		// Only the first five hidden objects get a name slot at the start.
		for (int k = 0; k < 5; k++) Assert.Equal(Word(Hidden[k]), Slot(k + 1));
		Assert.NotNull(Get<CameraZoom>());
		Run("pinch 200");
		// Here and in CameraZoomsAndPansWithinItsLimits, both pinch 200 and pinch 300 end at size
		// 300.
		Assert.Equal(300, Camera.main.orthographicSize);
		PlayerPrefs.SetFloat("star value10", 3);
		Run("load 4");
		// With three saved stars for this level, a replay asks for 11 objects instead of 8.
		Assert.Equal(11, Game.objectsToFind);
		Player.Load(4);
		foreach (string name in new[] { "Key", "Lamp", "Book" }) Find(name).SetActive(false);
		// The short wait gives the game a frame to recount after the three objects are disabled.
		Run("wait 0.02");
		Assert.Equal(9, Game.objectsToFind);
	}

	[Fact]
	public void FindingEveryObjectWinsTheLevel ()
	{
		StartLevel4();
		// Snapshot so the indexes stay fixed while the taps are made.
		ActiveObject[] hidden = Hidden.ToArray();
		Tap(hidden[0], hidden[0]);
		// Tapping the same object twice counts it once.
		Assert.Equal(1, Game.objectsFound);
		Tap(hidden.Skip(1).ToArray());
		Assert.Equal(TriggeredAction.Game_Won, Game.GetTriggeredAction());
		// Scores go 100, 200, 300, 400 and 500 while the bonus climbs, then 500 for each further
		// find: 1500 + 500 + 500 + 500 = 3000.
		Assert.Equal(3000, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(3, PlayerPrefs.GetFloat("star value10", 0));
		// Winning writes the unlock flag that the level select reads.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel1"));
		Run("wait 0.9");
		// The win effect is still off 0.9 s after the last find.
		Assert.False(HUD.WinFX.activeSelf);
		Run("wait 0.2", "wait 1.5");
		// At about 2.6 s the first star is full and the second is part-filled.
		Assert.True(Find("Star_1").GetComponent<Image>().fillAmount >= 1);
		Assert.InRange(Find("Star_2").GetComponent<Image>().fillAmount, 0.3f, 0.7f);
		Run("load 3", "wait 0.1");
		Assert.True(Find("level_04").GetComponent<Collider2D>().enabled);
		Run("load 2", "wait 0.1");
		// Three stars show as "20" here and eight show as "53" in MenuTests, which fits a
		// percentage of fifteen stars, rounded down.
		Assert.Equal("20", Find("level_progres").GetComponent<Text>().text);
	}

	[Fact]
	public void WrongTapCostsAClickAndTheBonus ()
	{
		StartLevel4();
		// A correct find first raises the multiplier, so the check below proves the wrong tap
		// resets it.
		Tap(Hidden[0]);
		Run("tap Background");
		// totalClicks counts only wrong taps, not correct ones.
		Assert.Equal(1, Game.totalClicks);
		Assert.Equal(1, Game.bonus_bar.multiplier);
		Assert.Equal(640, Find("WrongClick").transform.position.x);
		Run("wait 2");
		// The wrong-tap marker is removed within two seconds.
		Assert.False(Find("WrongClick"));
	}

	[Fact]
	public void LosingByClicksShowsTheLostPopUp ()
	{
		StartLevel4();
		// Four wrong taps are tolerated and the fifth loses, so the Click reward's -5 later buys
		// five more.
		for (int i = 0; i < 4; i++) Run("tap Background");
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		// The short wait lets the lost state take effect.
		Run("tap Background", "wait 0.02");
		Assert.Equal(TriggeredAction.Game_Lost, Game.GetTriggeredAction());
		Assert.False(Find("Hint").GetComponent<Button>().interactable);
		Assert.False(Find("Interface_bar_regular_silhouette"));
		Run("wait 1.1");
		Assert.NotNull(Find("lost_Popup"));
		// The popup appears by 1.1 s, but its title only appears 1.5 s later.
		Assert.False(Find("LostTitle"));
		Run("wait 1.5");
		Assert.NotNull(Find("LostTitle"));
		Assert.True(Get<Lost_Popup>().check_start_count);
	}

	[Fact]
	public void LosingByTimeOnlyCountsPlay ()
	{
		Run("load 5", "wait 5");
		// The clock stays at 0 while the promotion popup is open.
		Assert.Equal(0, Game.localtime);
		// Play time runs 60 + 29.9 = 89.9 s, and the 60 paused seconds are not counted.
		Run("click Promotion DestroyPopUp", "wait 60", "click Pause pause_button", "wait 60", "click Pause_pop-up resume_", "wait 29.9");
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		// The extra 0.2 s takes play past 90 s, which triggers the loss.
		Run("wait 0.2");
		Assert.Equal(TriggeredAction.Game_Lost, Game.GetTriggeredAction());
	}

	[Fact]
	public void PreStartHoldsPlayUntilOk ()
	{
		// Before Ok, taps and the hint are ignored, and the overlay collider blocks input.
		Run("load 4", "wait 0.1", "tap Background", "click Hint hint_button");
		Assert.Equal(0, Game.totalClicks);
		Assert.Equal(TriggeredAction.Game_PreStart, Game.GetTriggeredAction());
		Assert.True(Logged("Hint is not interactable"));
		Assert.True(Find("Overlay").GetComponent<Collider2D>().enabled);
		Run("click PreStart Ok", "wait 0.9");
		// Play is still held 0.9 s after Ok and is released by 1.1 s.
		Assert.Equal(TriggeredAction.Game_PreStart, Game.GetTriggeredAction());
		Run("wait 0.2");
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		Assert.False(Find("PreStart"));
		Assert.True(Find("Pause").GetComponent<Button>().interactable);
		Assert.False(Find("Overlay").GetComponent<Collider2D>().enabled);
		Run("tap Background");
		Assert.Equal(1, Game.totalClicks);
	}

	[Fact]
	public void RatePopUpOnEverySecondLevelStart ()
	{
		Run("load 5", "wait 0.5");
		Assert.NotNull(Find("RateUs"));
		Assert.Equal(TriggeredAction.Game_PreStart, Game.GetTriggeredAction());
		// Rate prompts are counted in PlayerPrefs across level starts.
		Assert.Equal(1, PlayerPrefs.GetInt("RateLevelCount"));
		Run("click Promotion DestroyPopUp", "wait 0.3");
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		Assert.False(Find("Promotion"));
		Run("load 6", "wait 0.3");
		// The next start, level 6, shows no promotion.
		Assert.False(Find("Promotion"));
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		PlayerPrefs.SetInt("rated", 0);
		// Resetting the rated flag to 0 still shows no promotion on this start.
		Run("load 5", "wait 0.3");
		Assert.False(Find("Promotion"));
		PlayerPrefs.SetInt("rated", 1);
		Run("load 2", "wait 0.3");
		// Loading the level screen leaves the rated flag untouched.
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
	}

	[Fact]
	public void PauseMenuOptionsAndEscape ()
	{
		StartLevel4();
		Run("click Pause pause_button");
		Assert.Equal(TriggeredAction.Game_Paused, Game.GetTriggeredAction());
		Assert.False(Find("Hint").GetComponent<Button>().interactable);
		Run("click Pause_pop-up options_");
		// Options replaces the pause popup, and back then resume returns to play.
		Assert.False(Find("Pause_pop-up"));
		Run("click Options_pop-up back_", "click Pause_pop-up resume_");
		Assert.False(Find("Pause_pop-up"));
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		// Escape during play opens the pause popup.
		Run("key Escape");
		Assert.NotNull(Find("Pause_pop-up"));
		Assert.Equal(TriggeredAction.Game_Paused, Game.GetTriggeredAction());
		// On the level select screen, Escape opens PausePanel and pauses the main handler instead.
		Run("load 3", "key Escape");
		Assert.NotNull(Find("PausePanel"));
		Assert.Equal(Game_States.Paused, Get<main_Handler>().GetGameState());
	}

	[Fact]
	public void HintPointsOutAListedObjectThenReloads ()
	{
		StartLevel4();
		Tap(Hidden[0]);
		Run("click Hint hint_button");
		// Hidden[0] is already found, so the pointer goes to the next listed object.
		Assert.Equal(Hidden[1].transform.position, Find("Pointer").transform.position);
		// One hint used leaves 3; RewardAmountsAndCaps shows 4 is the cap.
		Assert.Equal(3, PlayerPrefs.GetInt("HintsRemaining"));
		Assert.False(Find("HintIcon_4"));
		Run("wait 3");
		Assert.False(Find("Pointer"));
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		// After 3 s of a 10 s reload the fill is about 0.3, and the button works again by 10 s.
		Assert.InRange(Find("Hint").GetComponent<Image>().fillAmount, 0.2f, 0.4f);
		Run("wait 7");
		Assert.True(Find("Hint").GetComponent<Button>().interactable);
		PlayerPrefs.SetInt("HintsRemaining", 0);
		Run("click Hint hint_button");
		// With no hints left, pressing hint pauses play and offers a video instead.
		Assert.Equal(TriggeredAction.Game_Paused, Game.GetTriggeredAction());
		Assert.Equal("Watch a video for one more hint", Find("OfferMessage").GetComponent<Text>().text);
	}

	static RewardPopUp Offer (RewardTypes type)
	{
		// Builds the popup straight from the Resources prefab and bypasses the camera's
		// ShowRewardPopUp.
		RewardPopUp reward = ((GameObject)Object.Instantiate(Resources.Load("Reward_PopUp"))).GetComponentInChildren<RewardPopUp>();
		// Activating AvailableObject makes the popup show Yes rather than Ok.
		reward.AvailableObject.SetActive(true);
		reward.RewardType = type;
		// Called after RewardType is set because the message depends on the type.
		reward.InitializePopup();
		return reward;
	}

	[Fact]
	public void RewardPopUpOffersAVideoOnlyWhenThereIsOne ()
	{
		StartLevel4();
		Run("click Camera ShowRewardPopUp click");
		// Through the camera path the popup shows Ok but no Yes.
		Assert.Equal("Watch a video for 5 more taps", Find("OfferMessage").GetComponent<Text>().text);
		Assert.NotNull(Find("Ok"));
		Assert.False(Find("Yes"));
		Run("click RewardPanel NoButtonPressed");
		Assert.False(Find("Reward_PopUp"));
		// The camera path opens nothing for DoubleScore.
		Run("click Camera ShowRewardPopUp DoubleScore");
		Assert.False(Find("Reward_PopUp"));
		Offer(RewardTypes.TimeTrail);
		Assert.Equal("Watch a video for 10 more seconds", Find("OfferMessage").GetComponent<Text>().text);
		Assert.NotNull(Find("Yes"));
		Assert.False(Find("Ok"));
		Run("click RewardPanel YesButtonPressed");
		// Yes calls the video ad, then closes the popup.
		Assert.True(Logged("ads: ShowVideoAdsAchievement"));
		Assert.False(Find("Reward_PopUp"));
		Offer(RewardTypes.Hint);
		// After No the popup stays past 1 s and is gone by 1.2 s.
		Run("click RewardPanel NoButtonPressed", "wait 1");
		Assert.NotNull(Find("Reward_PopUp"));
		Run("wait 0.2");
		Assert.False(Find("Reward_PopUp"));
	}

	[Fact]
	public void RewardAmountsAndCaps ()
	{
		StartLevel4();
		PlayerPrefs.SetInt("HintsRemaining", 3);
		Offer(RewardTypes.Hint).YesButtonPressed();
		Assert.Equal(4, PlayerPrefs.GetInt("HintsRemaining"));
		Offer(RewardTypes.Hint).YesButtonPressed();
		// The cap holds the count at 4.
		Assert.Equal(4, PlayerPrefs.GetInt("HintsRemaining"));
		Offer(RewardTypes.Click).YesButtonPressed();
		Assert.Equal(-5, Game.totalClicks);
		PlayerPrefs.SetInt("TotalScore", 350);
		Offer(RewardTypes.DoubleScore).YesButtonPressed();
		Assert.Equal(700, PlayerPrefs.GetInt("TotalScore"));
		// Waiting first makes localtime nonzero before the ten seconds are taken off.
		Run("wait 2");
		float time = Game.localtime;
		Offer(RewardTypes.TimeTrail).YesButtonPressed();
		Assert.Equal(time - 10, Game.localtime, 3);
	}

	[Fact]
	public void NameHintShowsTheFullNameForTwoSeconds ()
	{
		StartLevel4();
		Run("tap Name_1 1");
		Assert.Equal(Slot(1), Find("NameHintText").GetComponent<Text>().text);
		Assert.Equal(1, Find("NameHint").GetComponent<Animator>().GetInteger("State"));
		// The name bubble sits at y 100, and its animator goes back to State 0 by 1.3 s.
		Assert.Equal(100, Find("NameHint").transform.position.y);
		Run("wait 1.3");
		Assert.Equal(0, Find("NameHint").GetComponent<Animator>().GetInteger("State"));
	}

	[Fact]
	public void CameraZoomsAndPansWithinItsLimits ()
	{
		StartLevel4();
		Run("pinch 300");
		Assert.Equal(300, Camera.main.orthographicSize);
		Run("pinch -100", "drag 200 100");
		// Zooming out from 300 gives 350; together with the drag, the camera ends at (572.5, 350).
		Assert.Equal(350, Camera.main.orthographicSize);
		Assert.Equal(572.5f, Camera.main.transform.position.x, 3);
		Assert.Equal(350, Camera.main.transform.position.y, 3);
		// Reset returns to size 400 centred at x 640 within 0.6 s.
		Run("click Camera ResetCamera", "wait 0.6");
		Assert.Equal(400, Camera.main.orthographicSize);
		Assert.Equal(640, Camera.main.transform.position.x);
		Run("load 6", "pinch 200");
		// Level 6 ignores pinch and keeps size 400.
		Assert.Equal(400, Camera.main.orthographicSize);
	}

	[Fact]
	public void EitherSpotOfADifferenceCountsOnceAndRevealsIt ()
	{
		Run("load 6", "click Promotion DestroyPopUp", "wait 0.3");
		InActiveObject[] twins = Get<ObjectsInitializer>().InActive_Objects.ToArray();
		// Every difference sprite starts hidden.
		Assert.All(twins, t => Assert.False(t.GetComponent<SpriteRenderer>().enabled));
		Run("tap SecondPicture/" + twins[0].name, "tap SecondPicture/" + twins[0].name, "tap Objects/" + twins[0].name);
		// Two taps on the second picture and one on the original count as one find.
		Assert.Equal(1, Game.objectsFound);
		Assert.True(twins[0].GetComponent<SpriteRenderer>().enabled);
		Run("tap Objects/" + twins[1].name, "tap SecondPicture/" + twins[1].name);
		Assert.Equal(2, Game.objectsFound);
		// Starting from the original spot also counts and reveals the sprite.
		Assert.True(twins[1].GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void SilhouettesAreBlackAndFitTheirSlots ()
	{
		Run("load 5", "wait 0.1");
		for (int k = 0; k < 5; k++)
		{
			Image slot = Find("Silhouette_" + (k + 1)).GetComponent<Image>();
			Bounds bounds = Hidden[k].GetComponent<SpriteRenderer>().bounds;
			Vector3 scale = slot.transform.localScale;
			Assert.Equal(Hidden[k].GetComponent<SpriteRenderer>().sprite, slot.sprite);
			Assert.Equal(Color.black, slot.color);
			// The longer axis is scaled to 1.
			Assert.Equal(1, Mathf.Max(scale.x, scale.y), 3);
			// The aspect matches the sprite: bounds of 2 by 1 give a scale of 1 by 0.5.
			Assert.Equal(bounds.size.x / bounds.size.y, scale.x / scale.y, 3);
		}
	}

	/// <summary>
	/// Wrong taps come first, then every hidden object, so the result depends only on the number of
	/// wrong taps.
	/// </summary>
	static void Win (int wrongTaps)
	{
		StartLevel4();
		for (int i = 0; i < wrongTaps; i++) Run("tap Background");
		Tap(Hidden.ToArray());
	}

	[Fact]
	public void StarsAreSavedOnlyWhenBetter ()
	{
		Win(2);
		// Two wrong taps earn 2.4 stars.
		Assert.Equal(2.4f, PlayerPrefs.GetFloat("star value10", 0), 3);
		Win(4);
		// The saved 2.4 stars raise the count to 10, and four wrong taps still win.
		Assert.Equal(10, Game.objectsToFind);
		Assert.Equal(TriggeredAction.Game_Won, Game.GetTriggeredAction());
		// A worse result does not overwrite the saved stars.
		Assert.Equal(2.4f, PlayerPrefs.GetFloat("star value10", 0), 3);
	}

	[Fact]
	public void FreedSlotsTakeTheWaitingObjectsInOrderAndTheBonusClimbsToFive ()
	{
		StartLevel4();
		ActiveObject[] hidden = Hidden.ToArray();
		Tap(hidden[0], hidden[1], hidden[2], hidden[3], hidden[4]);
		// Freed slots take objects 6 to 8 in list order, and the last two slots stay blank.
		Assert.Equal(new[] { Word(hidden[5]), Word(hidden[6]), Word(hidden[7]), "", "" }, Enumerable.Range(1, 5).Select(Slot));
		Assert.Equal(5, Game.bonus_bar.multiplier);
		// The five finds score 100 to 500 each, 1500 in total.
		Assert.Equal(1500, PlayerPrefs.GetInt("TotalScore"));
		Tap(hidden[5]);
		// The multiplier is already at 5, so the sixth find adds 500.
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalScore"));
		Run("tap Background");
		Tap(hidden[6]);
		// The wrong tap resets the multiplier to 1, so the next find adds only 100.
		Assert.Equal(2100, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(0.4f, Find("BonusBar").GetComponent<Image>().fillAmount, 3);
	}
}
