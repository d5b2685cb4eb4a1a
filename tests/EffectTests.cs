using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : Play
{
	[Fact]
	public void CanvasShowsInverselyToTheFaderAndTakesInputWhenItGoes ()
	{
		Run("load 4", "wait 0.1");
		CanvasGroup canvas = Find("Canvas").GetComponent<CanvasGroup>();
		Assert.False(canvas.interactable);
		Find("Fader").GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0.25f);
		Run("wait 0.02");
		Assert.Equal(0.75f, canvas.alpha);
		Find("Fader").SetActive(false);
		Assert.True(canvas.interactable);
		Assert.Equal(1, canvas.alpha);
	}

	[Fact]
	public void HintEffectSlidesInFromTheRightWaitsAndSlidesOut ()
	{
		Run("load 4", "wait 0.02");
		Transform effect = Find("HintFx").transform;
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
		Run("load 3", "wait 0.1", "tap Lock_02");
		Assert.Equal("1", Find("star_popup").GetComponent<TextMesh>().text);
		Run("wait 0.9");
		Assert.NotNull(Find("star_popup"));
		Run("wait 0.2");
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
	public void TextMeshListRefillsFreedSlotsInOrderThenBlanks ()
	{
		Run("load 4", "wait 0.1", "click Labels Assign_Display_List");
		ActiveObject[] hidden = Get<ObjectsInitializer>().Hidden_objects;
		string label (int k) { return Find("Label_" + k).GetComponent<TextMesh>().text; }
		Assert.Equal(hidden[4].name, label(5));
		Run("click Labels ReAssign 0", "click Labels ReAssign 1", "click Labels ReAssign 2");
		Assert.Equal(new[] { hidden[5].name, hidden[6].name, hidden[7].name }, new[] { label(1), label(2), label(3) });
		Run("click Labels ReAssign 3");
		Assert.Equal("", label(4));
	}

	[Fact]
	public void TimeAfterALevelEndsIsAveragedOnTheFirstClick ()
	{
		PlayerPrefs.SetFloat("time period after lost/won", 4);
		Run("load 4", "click PreStart Ok", "wait 1");
		for (int i = 0; i < 5; i++) Run("tap Background");
		Run("wait 2.6", "wait 2", "tap Background");
		Assert.InRange(PlayerPrefs.GetFloat("time period after lost/won", 0), 3, 3.1f);
		Assert.False(Find("LostAnalyzer"));
	}
}
