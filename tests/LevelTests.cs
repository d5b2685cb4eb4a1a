using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	static GameManager Game { get { return Get<GameManager>(); } }
	static ActiveObject[] Hidden { get { return Get<ObjectsInitializer>().Hidden_objects; } }
	static string Slot (int k) { return Find("Name_" + k).GetComponent<Text>().text; }
	static string Word (ActiveObject o) { return Get<xmllanguage>().GetLanguageWord(o.name); }

	static void StartLevel4 () { Run("load 4", "click PreStart Ok", "wait 1"); }

	static void Tap (params ActiveObject[] objects)
	{
		foreach (ActiveObject o in objects) Run("tap " + o.name);
	}

	[Fact]
	public void LevelSetUpListsNamesAndZoomsOnRegularLevels ()
	{
		StartLevel4();
		Assert.Equal(8, Hidden.Select(o => o.name).Distinct().Count());
		Assert.Equal(8, Game.objectsToFind);
		for (int k = 0; k < 5; k++) Assert.Equal(Word(Hidden[k]), Slot(k + 1));
		Assert.NotNull(Get<CameraZoom>());
		Run("pinch 200");
		Assert.Equal(300, Camera.main.orthographicSize);
		PlayerPrefs.SetFloat("star value10", 3);
		Run("load 4", "wait 0.1");
		Assert.True(Logged("Something wrong with quantity of objects"));
	}

	[Fact]
	public void FindingEveryObjectWinsTheLevel ()
	{
		StartLevel4();
		ActiveObject[] hidden = Hidden.ToArray();
		Tap(hidden[0], hidden[0]);
		Assert.Equal(1, Game.objectsFound);
		Assert.Equal(Word(hidden[5]), Slot(1));
		Assert.Equal(100, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(2, Game.bonus_bar.multiplier);
		Tap(hidden.Skip(1).ToArray());
		Assert.Equal(TriggeredAction.Game_Won, Game.GetTriggeredAction());
		Assert.Equal(3000, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(3, PlayerPrefs.GetFloat("star value10", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel1"));
		Run("wait 0.9");
		Assert.False(HUD.WinFX.activeSelf);
		Run("wait 0.2", "wait 1.5");
		Assert.True(Find("Star_1").GetComponent<Image>().fillAmount >= 1);
		Assert.InRange(Find("Star_2").GetComponent<Image>().fillAmount, 0.3f, 0.7f);
		Run("load 3", "wait 0.1");
		Assert.True(Find("level_04").GetComponent<Collider2D>().enabled);
		Run("load 2", "wait 0.1");
		Assert.Equal("20", Find("level_progres").GetComponent<Text>().text);
	}

	static HUDManager HUD { get { return Get<HUDManager>(); } }

	[Fact]
	public void WrongTapCostsAClickAndTheBonus ()
	{
		StartLevel4();
		Tap(Hidden[0]);
		Run("tap Background");
		Assert.Equal(1, Game.totalClicks);
		Assert.Equal(1, Game.bonus_bar.multiplier);
		Assert.Equal(640, Find("WrongClick").transform.position.x);
		Run("wait 2");
		Assert.False(Find("WrongClick"));
	}

	[Fact]
	public void LosingByClicksShowsTheLostPopUp ()
	{
		StartLevel4();
		for (int i = 0; i < 4; i++) Run("tap Background");
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		Run("tap Background", "wait 0.02");
		Assert.Equal(TriggeredAction.Game_Lost, Game.GetTriggeredAction());
		Assert.False(Find("Hint").GetComponent<Button>().interactable);
		Assert.False(Find("Interface_bar_regular_silhouette"));
		Run("wait 1.1");
		Assert.NotNull(Find("lost_Popup"));
		Assert.False(Find("LostTitle"));
		Run("wait 1.5");
		Assert.NotNull(Find("LostTitle"));
		Assert.True(Get<Lost_Popup>().check_start_count);
	}

	[Fact]
	public void LosingByTimeOnlyCountsPlay ()
	{
		Run("load 5", "wait 5");
		Assert.Equal(0, Game.localtime);
		Run("click Promotion DestroyPopUp", "wait 60", "click Pause pause_button", "wait 60", "click Pause_pop-up resume_", "wait 29.9");
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		Run("wait 0.2");
		Assert.Equal(TriggeredAction.Game_Lost, Game.GetTriggeredAction());
	}

	[Fact]
	public void PreStartHoldsPlayUntilOk ()
	{
		Run("load 4", "wait 0.1", "click Hint hint_button");
		Assert.Equal(TriggeredAction.Game_PreStart, Game.GetTriggeredAction());
		Assert.True(Logged("Hint is not interactable"));
		Assert.True(Find("Overlay").GetComponent<Collider2D>().enabled);
		Run("click PreStart Ok", "wait 0.9");
		Assert.Equal(TriggeredAction.Game_PreStart, Game.GetTriggeredAction());
		Run("wait 0.2");
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		Assert.False(Find("PreStart"));
		Assert.True(Find("Pause").GetComponent<Button>().interactable);
		Assert.False(Find("Overlay").GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void RatePopUpOnEverySecondLevelStart ()
	{
		Run("load 5", "wait 0.5");
		Assert.NotNull(Find("RateUs"));
		Assert.Equal(TriggeredAction.Game_PreStart, Game.GetTriggeredAction());
		Assert.Equal(1, PlayerPrefs.GetInt("RateLevelCount"));
		Run("click Promotion DestroyPopUp", "wait 0.3");
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		Assert.False(Find("Promotion"));
		Run("load 6", "wait 0.3");
		Assert.False(Find("Promotion"));
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		PlayerPrefs.SetInt("rated", 0);
		Run("load 5", "wait 0.3");
		Assert.False(Find("Promotion"));
		Run("load 2", "wait 0.3");
		Assert.True(PlayerPrefs.HasKey("FacebookLevelCount"));
	}

	[Fact]
	public void PauseMenuOptionsAndEscape ()
	{
		StartLevel4();
		Run("click Pause pause_button");
		Assert.Equal(TriggeredAction.Game_Paused, Game.GetTriggeredAction());
		Assert.False(Find("Hint").GetComponent<Button>().interactable);
		Run("click Pause_pop-up options_");
		Assert.False(Find("Pause_pop-up"));
		Run("click Options_pop-up back_", "click Pause_pop-up resume_");
		Assert.False(Find("Pause_pop-up"));
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		Run("key Escape");
		Assert.NotNull(Find("Pause_pop-up"));
		Assert.Equal(TriggeredAction.Game_Paused, Game.GetTriggeredAction());
		Run("load 3", "key Escape");
		Assert.NotNull(Find("PausePanel"));
		Assert.Equal(Game_States.Paused, Get<main_Handler>().GetGameState());
	}

	[Fact]
	public void HintPointsOutAListedObjectThenReloads ()
	{
		StartLevel4();
		Run("click Hint hint_button");
		Assert.Equal(Hidden[0].transform.position, Find("Pointer").transform.position);
		Assert.Equal(3, PlayerPrefs.GetInt("HintsRemaining"));
		Assert.False(Find("HintIcon_4"));
		Run("wait 3");
		Assert.False(Find("Pointer"));
		Assert.Equal(TriggeredAction.None, Game.GetTriggeredAction());
		Assert.InRange(Find("Hint").GetComponent<Image>().fillAmount, 0.2f, 0.4f);
		Run("wait 7");
		Assert.True(Find("Hint").GetComponent<Button>().interactable);
		PlayerPrefs.SetInt("HintsRemaining", 0);
		Run("click Hint hint_button");
		Assert.Equal(TriggeredAction.Game_Paused, Game.GetTriggeredAction());
		Assert.Equal("Watch a video for one more hint", Find("OfferMessage").GetComponent<Text>().text);
	}
}
