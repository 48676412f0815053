/*
 * xUnit tests that drive the scene directly: each one stores prefs or activates objects, advances
 * time with Engine.Run in sixtieths of a second or calls a script's handler, then asserts on
 * objects looked up by name. The constructor also captures console output, where animator triggers
 * are printed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test runs on the scene that the start builds, loaded fresh with PlayerPrefs emptied.
public class GameTests
{
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Truncated to whole days, the unit Claim stores as the last sign-in day.
	/// </summary>
	readonly int today = (int)CUtils.GetCurrentTimeInDays();

	public GameTests()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		PromoteController.instance.promote = null;
		Program.Build();
	}

	static GameObject G(string name) => Program.objects[name];

	static T C<T>(string name) => G(name).GetComponent<T>();

	static int Coins => CPlayerPrefs.GetInt("credit_balance", 0);

	[Fact]
	public void BackKeyShowsQuitDialogOrPromotion()
	{
		Engine.Press(KeyCode.Escape);
		Assert.True(G("QuitGame").activeSelf);
		// While QuitGame is still current, Escape must not show the promotion; it does so only
		// after Close clears current.
		PromoteController.instance.promote = new Promote();
		Engine.Press(KeyCode.Escape);
		Assert.False(G("PromoteQuit").activeSelf);
		C<Dialog>("QuitGame").Close();
		Engine.Press(KeyCode.Escape);
		Assert.True(G("PromoteQuit").activeSelf);
		Assert.False(G("QuitGame").activeSelf);
	}

	/// <summary>
	/// Sets the last sign-in day and streak, shows the dialog, runs six frames so its Start has
	/// run, presses login and returns the stored streak.
	/// </summary>
	int Claim(int daysAgo, int days)
	{
		CUtils.SetLastSigninDay(today - daysAgo);
		CUtils.SetSigninNumDay(days);
		G("SignInDialog").SetActive(true);
		Engine.Run(0.1f);
		C<SignInDialog>("SignInDialog").IsLoginBtnPress(C<Image>("loginBtn"));
		return CUtils.GetSigninNumDay();
	}

	[Fact]
	public void DailySignInClaimsDayOne()
	{
		// today days ago is day 0, so with a zero streak this is a first claim.
		Assert.Equal(1, Claim(today, 0));
		Engine.Run(1);
		Assert.True(G("golds1").transform.localPosition.y >= 30);
		Assert.True(G("loginObj").activeSelf);
		Assert.Equal("ic_close", C<Image>("loginBtn").sprite.name);
		Assert.Equal("isLogin", C<Image>("IsSignIn").sprite.name);
		// 3.9 s after the claim there are no coins yet; by 4.1 s day one's 10 have arrived.
		Engine.Run(2.9f);
		Assert.Equal(0, Coins);
		Engine.Run(0.2f);
		Assert.Equal(10, Coins);
		C<SignInDialog>("SignInDialog").IsLoginBtnPress(C<Image>("loginBtn"));
		Assert.False(G("SignInDialog").activeSelf);
	}

	[Theory]
	[InlineData(1, 3, 4)]
	[InlineData(2, 3, 1)]
	[InlineData(1, 7, 1)]
	[InlineData(1, 6, 7)]
	public void SignInStreakRules(int daysAgo, int days, int claimed)
	{
		// Yesterday with 3 days gives 4; a two-day gap restarts at 1; after 7 it restarts at 1;
		// day seven plays dailyGift instead of AniGold.
		Assert.Equal(claimed, Claim(daysAgo, days));
		Assert.Equal(claimed == 7, output.ToString().Contains("dailyAnimator: trigger dailyGift"));
		Assert.Equal(claimed != 7, G("AniGold").activeSelf);
	}

	[Fact]
	public void AddExpStoresAndCountsUp()
	{
		Engine.Run(0.5f);
		GetExp.instance.AddExp(10);
		Assert.Equal(10, CPlayerPrefs.GetInt("ExpNum", 0));
		Assert.Equal("+ 10", C<Text>("expNum").text);
		// AddExp stores the value at once, but the displayed total counts up: it is not 0 at 3.2 s
		// and reads 10 by 4.7 s.
		Engine.Run(3.2f);
		Assert.NotEqual("0", C<Text>("GetExp").text);
		Engine.Run(1.5f);
		Assert.Equal("10", C<Text>("GetExp").text);
	}

	[Fact]
	public void MedalsShowForUnlockedWorlds()
	{
		CPlayerPrefs.SetInt("unlocked_world", 3);
		// Asserts that worlds 1 to 3 show their medal after six frames with unlocked_world at 3.
		Engine.Run(0.1f);
		Assert.Equal(new[] { true, true, true, false, false }, Enumerable.Range(1, 5).Select(i => G("World" + i).transform.GetChild(0).gameObject.activeSelf));
	}

	[Theory]
	[InlineData(1, "hat", true)]
	[InlineData(3, "hatSprite", false)]
	public void WinHatShowsStarsOfWorld(int world, string sprite, bool secondStar)
	{
		CPlayerPrefs.SetInt("unlocked_world", world);
		G("WinDialog").SetActive(true);
		C<HatShow>("HatShow").ShowHat();
		// The hat appears between 0.9 and 1.1 s; world 1 expects the sprite named hat and two
		// stars, world 3 expects hatSprite and one.
		Engine.Run(0.9f);
		Assert.False(G("hat").activeSelf);
		Engine.Run(0.2f);
		Assert.True(G("hat").activeSelf);
		Assert.Equal(sprite, C<Image>("hat").sprite.name);
		Assert.True(G("Star1").activeSelf);
		Assert.Equal(secondStar, G("Star2").activeSelf);
		Assert.False(G("Star3").activeSelf);
	}

	[Fact]
	public void HatOutsideWinDialogShowsNothing()
	{
		// Moved under Canvas, HatShow has no WinDialog ancestor, and the hat must stay hidden.
		G("HatShow").transform.parent = G("Canvas").transform;
		C<HatShow>("HatShow").ShowHat();
		Engine.Run(2);
		Assert.False(G("hat").activeSelf);
	}

	[Fact]
	public void HowToPlayStepsThroughTips()
	{
		G("HowToPlayDialog").SetActive(true);
		Engine.Run(0.1f);
		Assert.False(G("DialogOverlay").activeSelf);
		Assert.True(G("tips1").activeSelf);
		var dialog = C<HowToPlayDialog>("HowToPlayDialog");
		// Two steps go from tips1 to tips3; a third closes the dialog and brings back the overlay
		// it hid.
		dialog.TipNext();
		dialog.TipNext();
		Assert.False(G("tips2").activeSelf);
		Assert.True(G("tips3").activeSelf);
		dialog.TipNext();
		Assert.False(G("HowToPlayDialog").activeSelf);
		Assert.True(G("DialogOverlay").activeSelf);
	}

	[Fact]
	public void LevelGiftOpensOnceAndContinues()
	{
		Bravivio.Utils.SetLevelGiftNums(2);
		G("LevelGiftDialog").SetActive(true);
		Engine.Run(0.1f);
		var dialog = C<LevelGiftDialog>("LevelGiftDialog");
		// Continuing before the box is opened changes nothing; opening it twice must credit once,
		// 2 to 9 coins, after about a second.
		dialog.IsContinueBtn();
		Assert.Equal(2, Bravivio.Utils.GetLevelGiftNums());
		Assert.True(G("LevelGiftDialog").activeSelf);
		dialog.OnOpenBox(C<Animator>("levelGifts"));
		dialog.OnOpenBox(C<Animator>("levelGifts"));
		Engine.Run(0.9f);
		Assert.Equal(0, Coins);
		Engine.Run(0.2f);
		Assert.True(G("gift").activeSelf);
		Assert.InRange(Coins, 2, 9);
		Assert.Equal(Coins.ToString(), C<Text>("goldText").text);
		dialog.IsContinueBtn();
		Assert.Equal(1, Bravivio.Utils.GetLevelGiftNums());
		Assert.False(G("LevelGiftDialog").activeSelf);
	}

	[Fact]
	public void LevelUpForWorldOne()
	{
		CPlayerPrefs.SetInt("unlocked_world", 1);
		G("LevelUpgradeDialog").SetActive(true);
		// Expects, right after showing, two Images in oldLevel's active subtree: oldLevel itself
		// and one star.
		Assert.Equal(2, C<Image>("oldLevel").GetComponentsInChildren<Image>().Length);
		Engine.Run(6);
		Assert.Equal(1, C<Image>("arrow").fillAmount);
		Assert.Contains("LevelUpgradeDialog: trigger levelUp", output.ToString());
		// After 6 s the first two stars rest on point2 and point3.
		Assert.Equal(G("point2").transform.position.ToString(), G("stars1").transform.position.ToString());
		Assert.Equal(G("point3").transform.position.ToString(), G("stars2").transform.position.ToString());
		Assert.NotEqual(0, G("lights").transform.rotation.eulerAngles.z);
	}

	[Fact]
	public void LevelUpToWorldThreeShowsHat()
	{
		CPlayerPrefs.SetInt("unlocked_world", 3);
		G("LevelUpgradeDialog").SetActive(true);
		Assert.Equal("hatSprite", C<Image>("newLevel").sprite.name);
	}

	[Fact]
	public void SceneMaskEmptiesBothHalves()
	{
		// By 1.5 s both halves of the scene mask have emptied.
		Engine.Run(1.5f);
		Assert.Equal(0, C<Image>("top").fillAmount);
		Assert.Equal(0, C<Image>("buttom").fillAmount);
	}
}
