/*
 * Plays scene "game", built by the example's builder, through the stand-in's frames and mouse
 * button, as a player would. Engine state is static: tests run one at a time, each from a fresh
 * scene, fresh PlayerPrefs and the first start.
 */
using System;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class play
{
	public static victor fresh(string lang = "en_US.UTF-8", string prefs = null, int best = 0)
	{
		Environment.SetEnvironmentVariable("LANG", lang);
		UnityEngine.Random.InitState(7);
		victor.bFirstStart = true;
		typeof(score).GetField("bFirstStart", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		data.config = new data.Cconfig();
		PlayerPrefs.file = prefs;
		if (best > 0)
		{
			data.setBestScore(best);
		}
		Player.mouseHeld = false;
		player.load();
		Player.heard.Clear();
		return player.vic;
	}

	// A fresh scene with the begin screen's button clicked.
	public static victor started()
	{
		victor vic = fresh();
		player.click(vic.beginObj, vic.startgame);
		return vic;
	}

	public static void charge(float seconds)
	{
		Player.mouseHeld = true;
		player.frames(seconds);
	}

	public static void release()
	{
		Player.mouseHeld = false;
		player.frames(1f / 60);
	}

	// Charges, and releases with the next platform placed where the jump comes down again.
	public static void jumpOnto(float seconds)
	{
		victor vic = player.vic;
		charge(seconds);
		float t = 2 * 13.5f * vic.power / -Physics2D.gravity.y;
		Vector3 from = vic.roleObj.transform.position;
		vic.buildings[1].transform.position = new Vector3(from.x + 10 * vic.power * t + vic.curWind * t * t / 2, vic.buildings[0].transform.position.y);
		release();
	}

	// A jump into a wide gap: the role falls to the floor and the round ends.
	public static void fail()
	{
		player.vic.buildings[1].transform.position = new Vector3(30f, -7f);
		charge(0.7f);
		release();
		until(() => player.vic.curMode == victor.eGameMode.GM_OVER);
	}

	public static void until(Func<bool> done)
	{
		for (int i = 0; i < 1200 && !done(); i++)
		{
			player.frames(1f / 60);
		}
	}
}
