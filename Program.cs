// The start: does Unity's part. Builds the game's two scenes from its scripts, loads scene 0, then
// reads one click a line, passes it to the button's handler, runs a frame and prints what is shown.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

/// <summary>
/// Scene build indexes are positions in this array: 0 is StartScene and 1 is VideoScene. LoadScene
/// only records the index. The Frame call then builds the scene, wakes its active objects, and runs
/// Start and Update once.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.scenes = new Action[] { StartScene, VideoScene };
		SceneManager.LoadScene(0);
		Engine.Frame();
		// Printed after the first frame, so it shows any change that the scene's Awake or Start
		// methods made.
		Console.WriteLine("analytics " + (Analytics.enabled ? "on" : "off"));
		Show();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			// Group 1 holds a bare click, group 2 a counted verb and group 3 its number. "play 2"
			// gives verb play and n 2, while a bare "play" fails. The nine-digit cap keeps
			// int.Parse within int.
			var click = Regex.Match(line.Trim(), @"^(agree|privacy|policy|close|restart)$|^(play|wait) (-?\d{1,9})$");
			string verb = click.Groups[1].Value + click.Groups[2].Value;
			// The object the button is on: a button on a hidden panel can't be clicked.
			string on = verb switch { "agree" => "ConsentPanel", "policy" or "close" => "PrivacyPanel", "play" => "StartMenu", _ => "Canvas" };
			// A failed match leaves verb empty, but Success is tested first. Wait is the only
			// click that needs no shown object.
			if (!click.Success || verb != "wait" && !Engine.objects.Any(o => o.name == on && o.activeSelf))
			{
				Console.WriteLine(click.Success ? $"{on} is not shown" : $"unknown click: {line}");
				continue;
			}
			// Only play and wait carry a number. The default of 1 matters only to the frame loop
			// below.
			int n = click.Groups[3].Success ? int.Parse(click.Groups[3].Value) : 1;
			switch (verb)
			{
				case "agree": Get<LoadScene>().ShiLingUI(); break;
				case "privacy": Get<YinSi>().gameObject.SetActive(true); break;
				case "policy": Get<YinSi>().YunSi(); Get<YinSi>().Ui[0].SetActive(true); break;
				case "close": Get<YinSi>().CloseB(); break;
				case "play": Get<Reload>().ReloadScene(n); break;
				case "restart": Get<LoadScene>().ReloadScene(); break;
			}
			// "wait n" runs n frames and any other click runs one. A zero or negative wait runs
			// none but still prints.
			for (int i = 0; i < (verb == "wait" ? n : 1); i++) Engine.Frame();
			Show();
		}
	}

	/// <summary>
	/// Returns the first component of type T across objects in list order, or null when none
	/// exists, as for VideoPlayer in the start scene.
	/// </summary>
	static T Get<T>() => Engine.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();

	static void Show()
	{
		var player = Get<VideoPlayer>();
		// Objects appear in creation order. The playing part is added only when a player exists
		// and is playing.
		Console.WriteLine($"shown: {string.Join(", ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name))}"
			+ (player?.isPlaying == true ? $", playing {player.clip.name} ({player.frame}/{player.frameCount})" : ""));
	}

	static void StartScene()
	{
		new GameObject("SDK").AddComponent<SDK>();
		var load = new GameObject("Canvas").AddComponent<LoadScene>();
		// Objects created hidden are not woken by the scene load. A later SetActive(true) wakes
		// them.
		load.shiLingUI = new GameObject("ConsentPanel", false).transform;
		var menu = new GameObject("StartMenu", false);
		menu.AddComponent<Reload>().nextSceneIndex = 1;
		load.startGameUI = menu.transform;
		new GameObject("PrivacyPanel", false).AddComponent<YinSi>().Ui = new[] { new GameObject("PolicyPanel", false) };
	}

	static void VideoScene()
	{
		var video = new GameObject("Video");
		var control = video.AddComponent<VideoControl>();
		control.videoPlayer = video.AddComponent<VideoPlayer>();
		control.videoPlayer.targetTexture = new RenderTexture();
		// The three clips get 20, 30 and 40 frames (20 + 10 * i).
		for (ulong i = 0; i < 3; i++) control.videoClips.Add(new VideoClip { name = "clip" + i, frameCount = 20 + 10 * i });
	}
}
