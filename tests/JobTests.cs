/*
 * Tests the menu and game levels that Program builds, judging them mainly by what a frame prints.
 * Frames captures the console, where the stub's Debug and GUI write their lines. Each test first
 * loads a level, because the scene and Program's script lists are static and a load replaces them.
 * Tests that change Advertisement's static fields reset them, so a later test does not inherit
 * them.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// One class, so that the tests run one after another: the scenes and the stand-in hold static state.
public class JobTests {

	// Runs frames of the loaded level and returns the lines they print: the log and what GUI would draw.
	static string[] Frames (int count) {
		TextWriter console = System.Console.Out;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		for (int i = 0; i < count; i++) Program.Frame(0.1f);
		System.Console.SetOut(console);
		// The printed text ends in a newline, so the last element is empty.
		return output.ToString().Split('\n');
	}

	static bool[] PowerUps () {
		GameManager manager = GameObject.Find("MainCamera").GetComponent<GameManager>();
		return new bool[] { manager.UPbutton1, manager.UPbutton2, manager.UPbutton3 };
	}

	/// <summary>
	/// Parses the first number after '[', which the stub's Rect.ToString writes as x. For example,
	/// "GUI.Label [247, 200, 495, 300] text" gives 247.
	/// </summary>
	static float X (string line) { return float.Parse(line.Substring(line.IndexOf('[') + 1).Split(',')[0]); }

	[Fact]
	public void FinishedAdGrantsOnePowerUp () {
		// The stub records testMode only on the first Initialize, and an earlier test may already
		// have called it. Resetting the flag lets this level's test mode take effect.
		Advertisement.isInitialized = false;
		Program.LoadLevel(1);
		string[] lines = Frames(5);
		Assert.Contains("Showing a test ad.", lines);
		Assert.Contains("The ad was successfully shown.", lines);
		Assert.Contains(lines, line => line.EndsWith("Power Up Reward"));
		// Exactly one of the three flags must be true.
		Assert.Single(PowerUps(), owned => owned);
	}

	[Fact]
	public void RewardPicksThePowerUpNotYetOwned () {
		Program.LoadLevel(1);
		GameManager manager = GameObject.Find("MainCamera").GetComponent<GameManager>();
		manager.UPbutton1 = true;
		manager.UPbutton2 = true;
		// 60 frames of 0.1 s give 6 s of game time. With two power-ups owned, the only possible
		// reward is the third.
		string[] lines = Frames(60);
		Assert.True(manager.UPbutton3);
		Assert.Contains(lines, line => line.EndsWith("btnNpower"));
		Assert.DoesNotContain(lines, line => line.EndsWith("btnSpeedUp") || line.EndsWith("btnFishing"));
	}

	[Fact]
	public void EmptyGameIdShowsNoAd () {
		Program.LoadLevel(1);
		// LoadLevel has already sent Awake and Start, so this test relies on the id being read in
		// a later frame.
		GameObject.Find("Ads").GetComponent<AdvertisementTest>().gameId = "";
		string[] lines = Frames(5);
		Assert.Contains("Error: Unable to initialize Unity Ads without a valid game ID.", lines);
		Assert.DoesNotContain("The ad was successfully shown.", lines);
	}

	[Theory]
	[InlineData(ShowResult.Skipped)]
	[InlineData(ShowResult.Failed)]
	public void UnfinishedAdGrantsNoReward (ShowResult result) {
		Advertisement.result = result;
		Program.LoadLevel(1);
		string[] lines = Frames(5);
		// The field is reset before the asserts, because a failing assert throws and would leave
		// Skipped or Failed for the tests that follow.
		Advertisement.result = ShowResult.Finished;
		Assert.DoesNotContain(lines, line => line.EndsWith("Power Up Reward"));
		Assert.DoesNotContain(true, PowerUps());
	}

	[Fact]
	public void LevelLoadBringsTheMenuBack () {
		Program.LoadLevel(1);
		GameObject.Find("Ads").GetComponent<AdvertisementTest>().LevelLoad();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AdvisorScrollsOneOfItsTipsLeft () {
		Program.LoadLevel(0);
		Advisor advisor = GameObject.Find("Advisor").GetComponent<Advisor>();
		// The tips sit in a private field, so they are read through reflection.
		string[] tips = (string[])typeof(Advisor).GetField("advisor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(advisor);
		string[] labels = Frames(2).Where(line => line.StartsWith("GUI.Label")).ToArray();
		// CreditText starts disabled, so every label comes from the advisor, one per frame. The
		// text after "] " is the tip itself.
		Assert.Contains(labels[0].Substring(labels[0].IndexOf("] ") + 2), tips);
		Assert.True(X(labels[1]) < X(labels[0]));
	}

	[Fact]
	public void BackgroundTilesBushesInAGrid () {
		Program.LoadLevel(0);
		BackgroundGen background = GameObject.Find("Background").GetComponent<BackgroundGen>();
		int count = 0;
		foreach (Transform bush in background.transform) {
			Assert.Equal("Bush(Clone)", bush.gameObject.name);
			// Children are expected column by column: count/NumY is the column and count%NumY is
			// the row. With NumY 2, the fourth bush (count 3) sits at x 2.32-9.4 = -7.08 and y
			// 2.32-4 = -1.68, checked to 3 decimals.
			Assert.Equal(count / background.NumY * 2.32 - 9.4, bush.position.x, 3);
			Assert.Equal(count % background.NumY * 2.32 - 4, bush.position.y, 3);
			count++;
		}
		// With the menu's 3 by 2 grid, this is 6 bushes.
		Assert.Equal(background.NumX * background.NumY, count);
	}

	[Fact]
	public void CreditsButtonHoversAndShowsTheCredits () {
		Program.LoadLevel(0);
		GameObject button = GameObject.Find("ButtonCredits");
		ButtonCredits credits = button.GetComponent<ButtonCredits>();
		Program.Send(credits, "OnMouseEnter");
		Assert.Same(credits.textureHov, button.GetComponent<SpriteRenderer>().sprite);
		Program.Send(credits, "OnMouseExit");
		Assert.Same(credits.textureOrg, button.GetComponent<SpriteRenderer>().sprite);
		string text = GameObject.Find("GUI Text").GetComponent<CreditText>().text;
		// Before the click, the credits are disabled, so no drawn line ends with their text.
		Assert.DoesNotContain(Frames(1), line => line.EndsWith(text));
		Program.Send(credits, "OnMouseDown");
		// Besides enabling the credits, the click moves the menu camera.
		Assert.Equal(new Vector3(-20, 0, -10), GameObject.Find("Main_Camera").transform.position);
		Assert.Contains(Frames(1), line => line.EndsWith(text));
	}
}
