/*
 * Each test drives a scene through Run commands (load, wait, tap, click), then checks positions,
 * alphas, saved prefs, the log and which objects still exist.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : Play
{
	[Fact]
	public void CanvasShowsInverselyToTheFaderAndTakesInputWhenItGoes ()
	{
		PlayerPrefs.SetInt("rated", 0);
		Run("load 6", "wait 0.5");
		CanvasGroup canvas = Find("Canvas").GetComponent<CanvasGroup>();
		// Half a second in, the canvas is about half shown, and its alpha equals one minus the
		// fader sprite's alpha to three decimals.
		Assert.InRange(canvas.alpha, 0.4f, 0.6f);
		Assert.Equal(1 - Find("Fader").GetComponent<SpriteRenderer>().color.a, canvas.alpha, 3);
		Run("click Pause pause_button");
		// While the fade is still running, the pause click is refused by Player.Click's
		// interactable check.
		Assert.True(Logged("Pause is not interactable"));
		Run("wait 0.5");
		Assert.False(Find("Fader"));
		Assert.Equal(1, canvas.alpha);
		Run("click Pause pause_button");
		Assert.Equal(TriggeredAction.Game_Paused, Get<GameManager>().GetTriggeredAction());
	}

	[Fact]
	public void HintEffectSlidesInFromTheRightWaitsAndSlidesOut ()
	{
		Run("load 4");
		Transform effect = Find("HintFx").transform;
		// Times are cumulative: off screen to the right at load, at 900 by 0.5 s, still there at 2
		// s, moving out by 2.2 s and inactive by 2.6 s.
		Assert.InRange(effect.position.x, 1900, 2000);
		Run("wait 0.5");
		Assert.Equal(900, effect.position.x);
		Run("wait 1.5");
		Assert.Equal(900, effect.position.x);
		Run("wait 0.2");
		Assert.InRange(effect.position.x, 901, 2000);
		Run("wait 0.4");
		Assert.False(effect.gameObject.activeSelf);
	}

	[Fact]
	public void CostPopUpShowsTheCostAndGoesAfterASecondOrAClick ()
	{
		Run("load 3", "wait 0.1", "tap Lock_02", "wait 0.9");
		Assert.NotNull(Find("star_popup"));
		Run("wait 0.2");
		// The pop-up is gone 1.1 s after the tap; a later pop-up goes at once when another object
		// is tapped.
		Assert.False(Find("star_popup"));
		Run("tap Lock_03", "wait 0.1");
		Assert.NotNull(Find("star_popup"));
		Run("tap level_01");
		Assert.False(Find("star_popup"));
	}

	[Fact]
	public void WinPopUpSpeedsItsAnimationOnce ()
	{
		Run("load 4", "click PreStart Ok", "wait 1");
		foreach (ActiveObject o in Get<ObjectsInitializer>().Hidden_objects.ToArray()) Run("tap " + o.name);
		Run("wait 1.2");
		// Every state runs at speed 2, and the Animation_ChangeSpeed component no longer exists.
		Assert.All(Get<Animation>().states, state => Assert.Equal(2, state.speed));
		Assert.Null(Get<Animation_ChangeSpeed>());
	}

	[Fact]
	public void AdsCallsReachTheAdsStandIn ()
	{
		Run("load 4", "wait 0.1", "click Camera ShowMoreGames", "click Camera ShowMainMenuAds");
		Assert.True(Logged("ads: CacheInterstitialNew"));
		Assert.True(Logged("ads: Show_More_Apps"));
		Assert.True(Logged("ads: ShowVideoAdsAchievement"));
	}

	[Fact]
	public void TimeAfterALevelEndsIsAveragedOnTheFirstClick ()
	{
		PlayerPrefs.SetFloat("time period after lost/won", 4);
		Run("load 4", "click PreStart Ok", "wait 1");
		for (int i = 0; i < 5; i++) Run("tap Background");
		Run("wait 2.6", "wait 2", "tap Background");
		// Starting from the stored value of 4, the period after the later tap lies between 3 and
		// 3.1.
		Assert.InRange(PlayerPrefs.GetFloat("time period after lost/won", 0), 3, 3.1f);
		Assert.False(Find("LostAnalyzer"));
	}
}
