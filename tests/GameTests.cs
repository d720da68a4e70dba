/*
 * Runs Program.Main end to end: each test feeds clicks through Console input, captures every
 * printed line and asserts on them. PlayerPrefs and the engine's static objects outlive each run,
 * so one test can launch twice or inspect the last scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

// One class, so the tests that share the engine's statics run one at a time.
public class GameTests
{
	const string Menu = "shown: SDK, Canvas, StartMenu";

	/// <summary>
	/// DeleteAll swaps in an empty dictionary without touching the file. Because prefs is then
	/// non-null, the saved file is not read again in this process.
	/// </summary>
	public GameTests() => PlayerPrefs.DeleteAll();

	static string[] Run(string clicks)
	{
		var output = new StringWriter();
		Console.SetIn(new StringReader(clicks));
		Console.SetOut(output);
		Program.Main();
		// Trim drops the final newline, so output[^1] is the last printed line.
		return output.ToString().Trim().Split('\n');
	}

	static string[] Shown(string clicks) => Run(clicks).Where(l => l.StartsWith("shown")).ToArray();

	[Fact]
	public void FirstLaunchShowsConsentWithAnalyticsOff()
	{
		Analytics.enabled = true;
		// Reset to true first, so "off" can only come from this run.
		Assert.Contains("analytics off", Run(""));
		Assert.Equal("shown: SDK, Canvas, ConsentPanel", Shown("").Single());
	}

	[Fact]
	public void AgreeOpensStartMenuAndLaterLaunchesSkipConsent()
	{
		Assert.Equal(Menu, Shown("agree").Last());
		Assert.Equal("false", PlayerPrefs.GetString("first"));
		// The second launch keeps "first" in memory and goes straight to the menu.
		Assert.Equal(Menu, Shown("").Single());
	}

	[Fact]
	public void SdkStartsOnlyAfterConsent()
	{
		string[] output = Run("wait 5\nagree");
		Assert.Equal("startIE", output[0]);
		// Counted from the end, EndSDK follows the shown line printed for wait 5, so it comes only
		// after agree.
		Assert.Equal("EndSDK", output[^3]);
		Assert.StartsWith("shown", output[^4]);
	}

	[Fact]
	public void PrivacyPanelClosesOneLayerAClick()
	{
		string[] shown = Shown("privacy\npolicy\nclose\nclose");
		// shown[0] is the start-up line, so index 2 follows policy, and 3 and 4 follow the two
		// closes.
		Assert.EndsWith("PrivacyPanel, PolicyPanel", shown[2]);
		Assert.EndsWith("PrivacyPanel", shown[3]);
		Assert.EndsWith("ConsentPanel", shown[4]);
	}

	[Fact]
	public void PlayOpensVideoSceneWithTheClickedClip()
	{
		Assert.StartsWith("shown: Video, playing clip2", Shown("agree\nplay 2").Last());
		Assert.StartsWith("shown: Video, playing clip0", Shown("play 3").Last());
	}

	[Fact]
	public void VideoEndStopsAndLoadsMenuOnce()
	{
		// Clip1 has 30 frames. The menu must load exactly once, giving a second startIE.
		string[] output = Run("agree\nplay 1\nwait 28\nwait 30");
		Assert.Equal(new[] { "shown: Video", "startIE", "EndSDK" }, output[^5..^2]);
		Assert.Equal(Menu, output[^1]);
		Assert.Equal(2, output.Count(l => l == "startIE"));
	}

	[Fact]
	public void RestartLoadsStartSceneAgain()
	{
		string[] output = Run("agree\nrestart");
		Assert.Equal(2, output.Count(l => l == "startIE"));
		Assert.Equal(Menu, output[^1]);
	}

	[Theory]
	[InlineData("false", 0, "StartMenu")]
	[InlineData("", 3, "StartMenu")]
	[InlineData("true", 3, "ConsentPanel")]
	public void SavedPrefsPickTheFirstPanel(string first, int num, string panel)
	{
		PlayerPrefs.SetString("first", first);
		PlayerPrefs.SetInt("Num", num);
		Assert.Equal("shown: SDK, Canvas, " + panel, Shown("").Single());
	}

	[Fact]
	public void YinSiStartWithOtherShownHidesUi()
	{
		Run("");
		// After Run, Engine.objects still holds the start scene that was loaded last.
		var yinSi = Engine.objects.SelectMany(o => o.components).OfType<YinSi>().Single();
		yinSi.haveShowOther = true;
		yinSi.Ui[0].SetActive(true);
		// Start has not run while the object was hidden, so it runs on this Frame with
		// haveShowOther already true.
		yinSi.gameObject.SetActive(true);
		Engine.Frame();
		Assert.False(yinSi.Ui[0].activeSelf);
	}
}
