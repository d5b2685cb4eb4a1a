/*
 * Exercises the main menu (scene 1), the level screen (scene 2) and level select (scene 3) by
 * loading each with preset PlayerPrefs and driving clicks and keys through Play's command runner.
 * Stars are seeded under "star value1N" keys before loading so the screens read them at start.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MainMenuButtonsAndQuitPopUp ()
	{
		Run("load 1", "click Menu Options_button");
		Assert.NotNull(Find("OptionsPopup"));
		Assert.False(Find("MenuCanvas/MainMenuItems"));
		// The quit popup closes between 0.6 and 0.9 s after No.
		Run("click OptionsPopup back_", "click Menu Exit_button", "click QuitPopup no_", "wait 0.6");
		Assert.NotNull(Find("QuitPopup"));
		Run("wait 0.3");
		Assert.False(Find("QuitPopup"));
		Assert.NotNull(Find("MainMenuItems"));
		Run("click Menu more_button");
		// The more button opens a URL, which shows up in the log.
		Assert.True(Logged("OpenURL "));
		Run("click Menu Exit_button", "click QuitPopup yes_");
		Assert.True(Player.quit);
		Run("click Menu Start_button");
		// Start loads scene 2.
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void SoundSwitchesWithTheVolumeIcon ()
	{
		Run("load 1", "wait 0.1");
		Assert.True(Get<AudioSource>().playing);
		Assert.NotNull(Find("Vol_on"));
		Run("click Menu Vol_Icon_Change");
		Assert.Equal(0, PlayerPrefs.GetInt("vol"));
		// Muting stores vol 0, stops the music and plays no click.
		Assert.False(Get<AudioSource>().playing);
		Assert.NotNull(Find("Vol_off"));
		Assert.False(Logged("[sound] click"));
		Run("load 1", "wait 0.1");
		// The mute setting survives a reload.
		Assert.False(Get<AudioSource>().playing);
		Run("click Menu Vol_Icon_Change");
		Assert.True(Get<AudioSource>().playing);
		Assert.True(Logged("[sound] click"));
	}

	[Fact]
	public void LevelScreenShowsProgressRankAndHintOffer ()
	{
		PlayerPrefs.SetFloat("star value10", 3);
		PlayerPrefs.SetFloat("star value11", 3);
		PlayerPrefs.SetFloat("star value12", 2);
		PlayerPrefs.SetInt("TotalScore", 250000);
		Run("load 2", "wait 0.1");
		// 3 + 3 + 2 = 8 stars give a progress of 53.
		Assert.Equal("53", Find("level_progres").GetComponent<Text>().text);
		Assert.Equal(Color.white, Find("Crown_1").GetComponent<Image>().color);
		Assert.Equal(Color.black, Find("Crown_2").GetComponent<Image>().color);
		Assert.Equal("3", Find("Rank").GetComponent<Text>().text);
		Assert.Equal("8", Find("total_stars").GetComponent<Text>().text);
		Run("wait 0.4", "click LevelScreen next_level", "click LevelScreen next_level");
		// Two next_level clicks move the screen to scene "2".
		Assert.Equal("2", Find("scene").GetComponent<Text>().text);
		Run("click LevelScreen buy_hint");
		Assert.Equal("Watch a video for one more hint", Find("OfferMessage").GetComponent<Text>().text);
		Run("click LevelScreen MoreStarsTag", "wait 3.1");
		// The tag has faded out by 3.1 s, and the hint animation shows briefly before it goes.
		Assert.Equal(0, Find("MoreStarsTag").GetComponent<CanvasRenderer>().alpha);
		Run("wait 0.8");
		Assert.True(Find("HintAnimation"));
		Run("wait 1");
		Assert.False(Find("HintAnimation"));
	}

	[Fact]
	public void LevelSelectLocksByTheScenesStars ()
	{
		PlayerPrefs.SetFloat("star value10", 1);
		Run("load 3", "wait 0.1");
		Assert.False(Find("Lock_01"));
		Assert.True(Find("level_02").GetComponent<Collider2D>().enabled);
		SpriteRenderer level3 = Find("level_03").GetComponent<SpriteRenderer>();
		// A locked level is tinted with red 0, its collider is off and its lock sits 0.2 to the
		// right.
		Assert.Equal(0, level3.color.r);
		Assert.False(level3.GetComponent<Collider2D>().enabled);
		Assert.Equal(level3.transform.position.x + 0.2f, Find("Lock_03").transform.position.x);
		Run("tap Lock_03");
		// Tapping the lock shows 2 stars needed.
		Assert.Equal("2", Find("star_popup").GetComponent<TextMesh>().text);
		Run("click LevelSelect level_02");
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void FourthLevelOpensOnTheScenesTotal ()
	{
		PlayerPrefs.SetFloat("star value10", 1);
		PlayerPrefs.SetFloat("star value11", 1);
		Run("load 3", "wait 0.1", "click LevelSelect level_04");
		// Two stars in the scene fall short of 3, so the screen stays on scene 3.
		Assert.Equal("3", Find("score_popup").GetComponent<TextMesh>().text);
		Assert.Equal(3, Application.loadedLevel);
		PlayerPrefs.SetFloat("star value12", 1);
		Run("load 3", "wait 0.1", "click LevelSelect level_04");
		// A third star opens level_04.
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void SavedUnlocksOpenWindowElementsAndPClearsThem ()
	{
		PlayerPrefs.SetInt("UnlockLevel2", 1);
		Run("load 3", "wait 0.1");
		// UnlockLevel2 opens window 3 but not window 2.
		Assert.True(Find("window_level_03").GetComponent<Collider2D>().enabled);
		Assert.False(Find("window_lock_03"));
		Assert.False(Find("window_level_02").GetComponent<Collider2D>().enabled);
		Get<LevelComplete>().CompleteLevel(0);
		Assert.False(Find("window_lock_02"));
		// CompleteLevel(0) writes UnlockLevel1 and removes lock 2.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel1"));
		Run("key p");
		// The p key deletes the unlock keys.
		Assert.False(PlayerPrefs.HasKey("UnlockLevel1"));
	}
}
