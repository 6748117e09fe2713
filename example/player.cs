/*
 * The game's start: does the Unity player's part. Builds scene "game", runs 60 frames a second and
 * takes the player's input from standard input, one command a line:
 *   start, continue, restart        the scene's buttons (each also plays the click sound)
 *   press, release                  mouse button 0
 *   wait SECONDS                    runs frames
 *   showWait, showFailPlay, showFailPurchase, hidewait   the wait overlay's public calls
 * After each command it prints what a player would see and hear. The screen size comes from the
 * player's options -screen-width W -screen-height H (default 1080 by 1920).
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the scene through Player's static loop; the tests call its click, digits, sprite and
/// frames the same way.
/// </summary>
public static class player
{
	/// <summary>
	/// Looked up on every read, since a restart's scene load destroys the old camera and its
	/// victor.
	/// </summary>
	public static victor vic
	{
		get { return Camera.main.GetComponent<victor>(); }
	}

	/// <summary>
	/// The frame count is rounded to the nearest whole number at 60 a second: 1/60 gives 1, 0.9
	/// gives 54, 2.1 gives 126, and 0.005 gives none.
	/// </summary>
	public static void frames(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++)
		{
			Player.Step(1f / 60);
		}
	}

	public static void load()
	{
		Player.AddScene("game", gameScene.build);
		Player.Load("game");
		// One frame runs OnEnable and Start of every active script before anything is shown.
		frames(1f / 60);
	}

	// A button of a shown canvas: pressed, then released, and its calls run on the release.
	public static void click(GameObject canvas, Action onClick)
	{
		if (!canvas.activeSelf)
		{
			Console.WriteLine("that button is not on the screen");
			return;
		}
		// One frame with button 0 held lets scripts see a press, as a touch does; onClick then
		// runs, and the up edge reaches scripts only in the frame after it.
		Player.mouseHeld = true;
		frames(1f / 60);
		Player.mouseHeld = false;
		onClick();
		// Played after onClick, so the click follows any sound that the call itself starts.
		vic.audioObj.GetComponent<audioManager>().PlayClick();
		frames(1f / 60);
	}

	static int option(string[] args, string name, int value)
	{
		int i = Array.IndexOf(args, name);
		// "-screen-width 720" gives 720; a missing name, or a name with nothing after it, gives
		// the default, and a value that is not a whole number makes int.Parse throw.
		return i >= 0 && i + 1 < args.Length ? int.Parse(args[i + 1]) : value;
	}

	public static string sprite(GameObject obj)
	{
		return obj.GetComponent<Image>().sprite?.name;
	}

	// The digits that the score canvas shows.
	public static string digits(victor v)
	{
		Transform t = v.scoreObj.transform;
		return string.Concat(Enumerable.Range(0, t.childCount).Select(i => sprite(t.GetChild(i).gameObject)));
	}

	static void show(bool first)
	{
		victor v = vic;
		if (first)
		{
			Console.WriteLine($"camera size {Camera.main.orthographicSize:0.##}, canvases match {v.beginObj.GetComponent<CanvasScaler>().matchWidthOrHeight}, title {sprite(UnityEngine.Object.FindObjectOfType<localize>().titleObj)}");
		}
		Console.WriteLine($"mode {v.curMode}  score {v.score}  best {v.BestScore}  power {v.power:0.00}  wind {v.curWind:0.00}");
		Vector3 role = v.roleObj.transform.position;
		Console.WriteLine($"role ({role.x:0.00}, {role.y:0.00}){(v.roleObj.activeSelf ? "" : " hidden")}  platforms " + string.Join(" | ", v.buildings.Select(b => $"x {b.transform.position.x:0.00} width {b.GetComponent<SpriteRenderer>().size.x:0.00}")));
		GameObject[] canvases = { v.beginObj, v.tipsObj, v.windObj, v.windcomeObj, v.scoreObj, v.gameoverObj, v.buyObj, v.waitObj };
		Console.WriteLine("canvases: " + string.Join(" ", canvases.Where(c => c != null && c.activeSelf).Select(c => c.name)));
		Console.WriteLine("score digits: " + digits(v));
		if (v.windObj.activeSelf)
		{
			wind wd = v.windObj.GetComponent<wind>();
			string vane = !wd.VaneObj.activeSelf ? "none" : wd.VaneObj.transform.localPosition.x > 0 ? "right" : "left";
			Console.WriteLine($"wind gauge: fill {wd.innerObj.GetComponent<Image>().fillAmount:0.00}, vane {vane}, bar {sprite(wd.barObj)}");
		}
		if (v.powerObj.activeSelf)
		{
			Console.WriteLine($"power bar: height {v.powerObj.GetComponent<power>().barObj.GetComponent<SpriteRenderer>().size.y:0.00}");
		}
		if (v.gameoverObj.activeSelf)
		{
			GameOver go = v.gameoverObj.GetComponent<GameOver>();
			localize loc = UnityEngine.Object.FindObjectOfType<localize>();
			Console.WriteLine($"game over: {loc.endScoreObj.GetComponent<Text>().text} {go.scoreObj.GetComponent<Text>().text}, {loc.endBestObj.GetComponent<Text>().text} {go.bestObj.GetComponent<Text>().text}, continue {(go.continueBtnObj.GetComponent<Button>().interactable ? "enabled" : "disabled")} ({sprite(go.continueBtnObj)})");
		}
		if (v.waitObj.activeSelf)
		{
			Console.WriteLine($"wait: {sprite(v.waitObj.GetComponent<wait>().waitTextObj)}");
		}
		string[] objects = { "explosion", "windcome", "collideSound" };
		// Destroyed objects leave Player.objects at the end of their frame, so a name listed here
		// belongs to an object still alive.
		Console.WriteLine("self-removing objects: " + string.Join(" ", objects.Where(n => Player.objects.Any(o => o.name == n))));
		Console.WriteLine("heard: " + string.Join(", ", Player.heard));
		// Cleared after each print, so each command reports only the sounds it caused.
		Player.heard.Clear();
	}

	public static void Main(string[] args)
	{
		// Screen must be set before load, because Camera takes its aspect from Screen when the
		// component is made.
		Screen.width = option(args, "-screen-width", 1080);
		Screen.height = option(args, "-screen-height", 1920);
		// Setting the file reads any prefs already saved there, so the best score carries over
		// between runs.
		PlayerPrefs.file = "PlayerPrefs.json";
		load();
		show(true);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			victor v = vic;
			// Fetched for each command, since restart replaces every object of the scene.
			wait wt = v.waitObj.GetComponent<wait>();
			GameOver go = v.gameoverObj.GetComponent<GameOver>();
			Console.WriteLine("> " + line);
			switch (words[0])
			{
				case "start":
					click(v.beginObj, v.startgame);
					break;
				case "continue":
					click(v.gameoverObj, () =>
					{
						// A disabled continue button still takes the frames and the click sound;
						// only continuegame is skipped.
						if (go.continueBtnObj.GetComponent<Button>().interactable)
						{
							v.continuegame();
						}
					});
					break;
				case "restart":
					click(v.gameoverObj, v.restart);
					break;
				case "press":
				case "release":
					Player.mouseHeld = words[0] == "press";
					frames(1f / 60);
					break;
				case "wait":
					// "wait 2.5" runs 150 frames; a missing or unreadable number gives one second.
					frames(words.Length > 1 && float.TryParse(words[1], out float s) ? s : 1f);
					break;
				case "showWait":
					wt.showWait();
					break;
				case "showFailPlay":
					wt.showFailPlay();
					break;
				case "showFailPurchase":
					wt.showFailPurchase();
					break;
				case "hidewait":
					wt.hidewait();
					break;
				default:
					Console.WriteLine("unknown: " + line);
					// Goes straight to the next line without printing the state.
					continue;
			}
			show(false);
		}
	}
}
