/*
 * One test for each job of the game, played from the start that the example gives it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using mode = victor.eGameMode;

/// <summary>
/// The tests share static state such as Screen, PlayerPrefs and Player.heard; the screen test ends
/// its loop on 1920, leaving Screen.height at the default for the rest.
/// </summary>
public class jobs
{
	[Fact]
	public void start_hides_the_begin_screen_and_shows_tips_wind_and_the_best_score()
	{
		victor vic = play.fresh(best: 12);
		// Before start the score canvas shows the best score, here 12.
		Assert.Equal("12", player.digits(vic));
		player.click(vic.beginObj, vic.startgame);
		Assert.False(vic.beginObj.activeSelf);
		Assert.True(vic.tipsObj.activeSelf);
		Assert.True(vic.windObj.activeSelf);
		Assert.Equal(mode.GM_GAMING, vic.curMode);
	}

	[Fact]
	public void holding_charges_the_power_bar_and_release_jumps()
	{
		victor vic = play.started();
		AudioSource charge = vic.audioObj.GetComponent<audioManager>().chargeObj.GetComponent<AudioSource>();
		play.charge(1f);
		Assert.False(vic.tipsObj.activeSelf);
		Assert.True(charge.isPlaying);
		Assert.Equal(1f + 0.4f - 0.2f * vic.fillPowerTime, charge.pitch, 4);
		// A second is 60 frames, but power is expected to have filled for 59 of them, at maxPower
		// per fillPowerTime seconds.
		Assert.Equal(59f / 60 * vic.maxPower / vic.fillPowerTime, vic.power, 3);
		Assert.Equal(vic.roleObj.transform.position.y + 1.5f, vic.powerObj.transform.position.y, 3);
		// The bar's height is 3 at full power, so half of maxPower gives 1.5.
		Assert.Equal(3 * vic.power / vic.maxPower, vic.powerObj.GetComponent<power>().barObj.GetComponent<SpriteRenderer>().size.y, 3);
		play.release();
		Rigidbody2D rb = vic.roleObj.GetComponent<Rigidbody2D>();
		Assert.Equal(mode.GM_JUMPING, vic.curMode);
		// With power 0.5 the role would leave at (5, 6.75), spinning at 270 degrees a second,
		// while gravity's x takes the current wind.
		Assert.Equal(10 * vic.power, rb.velocity.x, 3);
		Assert.Equal(13.5f * vic.power, rb.velocity.y, 3);
		Assert.Equal(270f, rb.angularVelocity);
		Assert.Equal(vic.curWind, Physics2D.gravity.x);
		Assert.True(vic.roleObj.GetComponent<TrailRenderer>().enabled);
		Assert.False(charge.isPlaying);
		Assert.Contains("jump", Player.heard);
	}

	[Fact]
	public void over_charging_for_a_second_ends_the_round()
	{
		victor vic = play.started();
		// Charging 0.9 seconds past full keeps the round going and 0.2 more ends it, so the limit
		// lies between the two.
		play.charge(vic.fillPowerTime + 0.9f);
		Assert.Equal(mode.GM_GAMING, vic.curMode);
		play.charge(0.2f);
		Assert.Equal(mode.GM_OVER, vic.curMode);
		Assert.False(vic.audioObj.GetComponent<audioManager>().chargeObj.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void landing_scores_and_rolls_a_new_platform_in()
	{
		victor vic = play.started();
		GameObject old = vic.buildings[0], landed = vic.buildings[1];
		float mountain = vic.mountains[0].transform.position.x;
		play.jumpOnto(0.7f);
		play.until(() => vic.curMode != mode.GM_JUMPING);
		Assert.Equal(mode.GM_ROLLING, vic.curMode);
		Assert.Equal(1, vic.score);
		Assert.Contains("score", Player.heard);
		Assert.Equal("1", player.digits(vic));
		// A destroyed platform compares equal to null, as in Unity.
		Assert.True(old == null);
		Assert.Same(landed, vic.buildings[0]);
		// The new platform is placed at x 7 and rolls in from the right.
		Assert.Equal(7f, vic.buildings[1].transform.position.x);
		float onPlatform = vic.roleObj.transform.position.x - landed.transform.position.x;
		play.until(() => vic.curMode == mode.GM_GAMING);
		// Rolling moves the landed platform to -3.6 and carries the role with it, keeping its
		// offset on the platform.
		Assert.Equal(-3.6f, landed.transform.position.x);
		Assert.Equal(-3.6f + onPlatform, vic.roleObj.transform.position.x, 3);
		Assert.InRange(vic.buildings[1].transform.position.x, -1f, 4f);
		Assert.True(vic.mountains[0].transform.position.x < mountain);
		Assert.True(vic.mountains.Last().transform.position.x >= 12f);
	}

	[Fact]
	public void falling_back_onto_the_start_platform_charges_again_without_score()
	{
		victor vic = play.started();
		// A 0.15 second charge is too weak to reach the next platform, so the role comes back down
		// on the first one with no score.
		play.charge(0.15f);
		play.release();
		play.until(() => vic.curMode != mode.GM_JUMPING);
		Assert.Equal(mode.GM_GAMING, vic.curMode);
		Assert.Equal(0, vic.score);
	}

	[Fact]
	public void a_failed_jump_explodes_saves_the_best_and_shows_the_game_over_panel()
	{
		victor vic = play.started();
		// The score is set by hand so that the best score saved on failing is known, 3.
		vic.score = 3;
		play.fail();
		Assert.True(vic.roleObj.transform.position.y < -7f);
		Assert.False(vic.roleObj.activeSelf);
		Assert.Contains("explo", Player.heard);
		Assert.Equal(3, vic.BestScore);
		Assert.Equal(3, data.config.bestScore);
		GameObject explosion = Player.objects.Single(o => o.name == "explosion");
		// Its ten pieces are children only after one more frame.
		player.frames(1f / 60);
		Assert.Equal(10, explosion.transform.childCount);
		// Counting from play.fail, the explosion lasts between about 1.42 and 1.62 seconds, and
		// the game over panel appears by about 2.02; the other tests wait 2.1 for it.
		player.frames(1.4f);
		Assert.False(explosion == null);
		player.frames(0.2f);
		Assert.True(explosion == null);
		Assert.False(vic.gameoverObj.activeSelf);
		player.frames(0.4f);
		Assert.True(vic.gameoverObj.activeSelf);
		GameOver go = vic.gameoverObj.GetComponent<GameOver>();
		Assert.Equal("3", go.scoreObj.GetComponent<Text>().text);
		Assert.Equal("3", go.bestObj.GetComponent<Text>().text);
		Assert.True(go.continueBtnObj.GetComponent<Button>().interactable);
	}

	[Fact]
	public void continue_drops_the_role_on_the_first_platform_once_a_round()
	{
		victor vic = play.started();
		// Even with a strong wind, the dropped role must land at -3.6 and settle there.
		vic.curWind = 3f;
		play.fail();
		player.frames(2.1f);
		player.click(vic.gameoverObj, vic.continuegame);
		Assert.False(vic.gameoverObj.activeSelf);
		Assert.True(vic.roleObj.activeSelf);
		Assert.Equal(-3.6f, vic.roleObj.transform.position.x, 3);
		// Waits until the role rests at -4.45, where the scene put it at load.
		play.until(() => vic.roleObj.GetComponent<Rigidbody2D>().velocity.magnitude == 0);
		Assert.Equal(mode.GM_GAMING, vic.curMode);
		Assert.Equal(-4.45f, vic.roleObj.transform.position.y, 3);
		Assert.Equal(-3.6f, vic.roleObj.transform.position.x, 3);
		// A second fail in the same round greys out continue, and calling continuegame then leaves
		// the mode at GM_OVER.
		play.fail();
		player.frames(2.1f);
		GameOver go = vic.gameoverObj.GetComponent<GameOver>();
		Assert.False(go.continueBtnObj.GetComponent<Button>().interactable);
		Assert.Equal("continueSpr_gray_en", player.sprite(go.continueBtnObj));
		vic.continuegame();
		Assert.Equal(mode.GM_OVER, vic.curMode);
	}

	[Fact]
	public void restart_loads_the_scene_and_plays_at_once()
	{
		victor vic = play.started();
		vic.score = 2;
		play.fail();
		player.frames(2.1f);
		// The restart click loads the scene at the end of a frame, so the new victor is read again
		// through player.vic; the best score 2 carries over, the score shows 0, and the begin
		// screen and tips are skipped.
		player.click(vic.gameoverObj, vic.restart);
		play.release();
		victor again = player.vic;
		Assert.NotSame(vic, again);
		Assert.Equal(mode.GM_GAMING, again.curMode);
		Assert.False(again.beginObj.activeSelf);
		Assert.False(again.tipsObj.activeSelf);
		Assert.True(again.windObj.activeSelf);
		Assert.Equal(2, again.BestScore);
		Assert.Equal("0", player.digits(again));
	}

	[Fact]
	public void the_best_score_is_kept_encrypted_across_runs_and_written_only_when_beaten()
	{
		// A new temp file for each run, so prefs saved by other runs play no part.
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
		victor vic = play.fresh(prefs: file);
		string stored = PlayerPrefs.GetString("profile", "");
		Assert.NotEqual("", stored);
		// The saved profile must not hold the field name bestScore in plain text.
		Assert.DoesNotContain("bestScore", stored);
		player.click(vic.beginObj, vic.startgame);
		vic.score = 2;
		play.fail();
		// Loading again with the same file reads the best score back, 2.
		vic = play.fresh(prefs: file);
		Assert.Equal(2, vic.BestScore);
		stored = PlayerPrefs.GetString("profile", "");
		player.click(vic.beginObj, vic.startgame);
		vic.score = 1;
		play.fail();
		Assert.Equal(2, vic.BestScore);
		// A lower score, 1, must leave the saved profile exactly as it was.
		Assert.Equal(stored, PlayerPrefs.GetString("profile", ""));
		File.Delete(file);
	}

	[Fact]
	public void the_wind_gauge_follows_the_wind_from_score_ten()
	{
		victor vic = play.started();
		wind gauge = vic.windObj.GetComponent<wind>();
		Image inner = gauge.innerObj.GetComponent<Image>();
		Assert.False(gauge.VaneObj.activeSelf);
		Assert.Equal("barSpr_nowind", player.sprite(gauge.barObj));
		// From 9, one landing makes the score 10, where the wind starts.
		vic.score = 9;
		play.jumpOnto(0.7f);
		play.until(() => vic.curMode == mode.GM_GAMING);
		float target = Math.Abs(vic.curWind) / vic.maxWind;
		Assert.True(target > 0.03f);
		// The gauge's fill starts at 0.03 and reaches the wind's share of maxWind within 0.2
		// seconds.
		Assert.Equal(0.03f, inner.fillAmount, 4);
		Assert.Equal("barSpr", player.sprite(gauge.barObj));
		Assert.True(gauge.VaneObj.activeSelf);
		Assert.Equal(vic.curWind > 0, gauge.VaneObj.transform.localPosition.x > 0);
		Assert.True(vic.windcomeObj.activeSelf);
		player.frames(0.2f);
		Assert.Equal(target, inner.fillAmount, 4);
		// windcome goes between 2.95 and 3.05 seconds after the round resumes.
		player.frames(2.75f);
		Assert.False(vic.windcomeObj == null);
		player.frames(0.1f);
		Assert.True(vic.windcomeObj == null);
		vic.curWind = -vic.curWind;
		// Switching the canvas off and on again runs its OnEnable: the fill restarts at 0 and the
		// vane takes the new wind's side.
		vic.windObj.SetActive(false);
		vic.windObj.SetActive(true);
		Assert.Equal(0f, inner.fillAmount);
		Assert.Equal(vic.curWind > 0, gauge.VaneObj.transform.localPosition.x > 0);
	}

	[Fact]
	public void chinese_systems_get_chinese_sprites_and_texts()
	{
		foreach (bool chinese in new[] { true, false })
		{
			// systemLanguage reads LANG, and any value starting with zh counts as Chinese.
			victor vic = play.fresh(chinese ? "zh_CN.UTF-8" : "en_US.UTF-8");
			localize loc = UnityEngine.Object.FindObjectOfType<localize>();
			Assert.Equal(chinese ? "CN_titleSpr" : "EN_titleSpr", player.sprite(loc.titleObj));
			player.click(vic.beginObj, vic.startgame);
			play.fail();
			player.frames(2.1f);
			Assert.Equal(chinese ? "得分" : "Score", loc.endScoreObj.GetComponent<Text>().text);
			Assert.Equal(chinese ? "最高" : "Best", loc.endBestObj.GetComponent<Text>().text);
			// With continueTime 0, the panel shown again greys out continue.
			vic.continueTime = 0;
			vic.gameoverObj.SetActive(false);
			vic.gameoverObj.SetActive(true);
			Assert.Equal(chinese ? "continueSpr_gray" : "continueSpr_gray_en", player.sprite(loc.btn_ContinueObj));
			wait overlay = vic.waitObj.GetComponent<wait>();
			overlay.showWait();
			Assert.Equal(chinese ? "waitSpr" : "waitSpr_en", player.sprite(overlay.waitTextObj));
		}
	}

	[Fact]
	public void narrow_screens_match_width_and_others_height()
	{
		foreach (int height in new[] { 2400, 1920 })
		{
			Screen.height = height;
			victor vic = play.fresh();
			GameObject[] canvases = { vic.beginObj, vic.gameoverObj, vic.tipsObj, vic.windObj, vic.windcomeObj, vic.scoreObj, vic.buyObj, vic.waitObj };
			// A 1080 by 2400 screen gives camera size 12 and canvases that match width (0); 1080
			// by 1920 gives 9.6 and height (1).
			Assert.Equal(height == 2400 ? 12f : 9.6f, Camera.main.orthographicSize, 3);
			Assert.All(canvases, c => Assert.Equal(height == 2400 ? 0f : 1f, c.GetComponent<CanvasScaler>().matchWidthOrHeight));
		}
	}

	[Fact]
	public void sounds_follow_the_round_and_a_collision_above_zero_stops_the_role()
	{
		victor vic = play.fresh();
		player.click(vic.beginObj, vic.startgame);
		play.jumpOnto(0.7f);
		play.until(() => vic.curMode == mode.GM_ROLLING);
		Assert.Equal(new[] { "click", "charge", "jump", "collide", "score" }, Player.heard);
		vic.audioObj.GetComponent<audioManager>().playcoll();
		// Single counts the entries equal to collide, so playcoll must add none to the collide
		// already heard.
		Assert.Single(Player.heard, "collide");
		play.until(() => vic.curMode == mode.GM_GAMING);
		// The ceiling's bottom is at 1.0 and the role's top at 0.95; one frame at about 4.8 upward
		// lifts it about 0.08, into the ceiling, so the role's scripts get OnCollisionEnter2D.
		GameObject ceiling = new GameObject("ceiling");
		ceiling.transform.position = new Vector3(0f, 1.5f);
		ceiling.AddComponent<BoxCollider2D>().size = new Vector2(4f, 1f);
		Rigidbody2D rb = vic.roleObj.GetComponent<Rigidbody2D>();
		vic.roleObj.transform.position = new Vector3(0f, 0.4f);
		rb.velocity = new Vector2(0f, 5f);
		vic.roleObj.GetComponent<TrailRenderer>().enabled = true;
		player.frames(1f / 60);
		Assert.Equal(0f, rb.velocity.magnitude);
		Assert.False(vic.roleObj.GetComponent<TrailRenderer>().enabled);
	}

	[Fact]
	public void the_wait_overlay_shows_its_notice_and_hides_itself()
	{
		victor vic = play.fresh();
		wait overlay = vic.waitObj.GetComponent<wait>();
		// Still shown 0.1 seconds before the given time and gone 0.1 seconds after it.
		void hidesAfter(float seconds)
		{
			player.frames(seconds - 0.1f);
			Assert.True(vic.waitObj.activeSelf);
			player.frames(0.2f);
			Assert.False(vic.waitObj.activeSelf);
		}
		overlay.showWait();
		Assert.Equal("waitSpr_en", player.sprite(overlay.waitTextObj));
		// showWait's notice stays up for about 60 seconds, the failure notices for 2.
		hidesAfter(60f);
		overlay.showFailPlay();
		Assert.Equal("waitfailplaySpr_en", player.sprite(overlay.waitTextObj));
		overlay.showFailPurchase();
		Assert.Equal("waitfailpurchaseSpr_en", player.sprite(overlay.waitTextObj));
		hidesAfter(2f);
		overlay.showWait();
		overlay.hidewait();
		Assert.False(vic.waitObj.activeSelf);
	}

	[Fact]
	public void the_collide_sound_object_removes_itself_after_a_second()
	{
		// The collideSound object that the scene makes is gone between 0.9 and 1.1 seconds later.
		play.fresh();
		GameObject sound = Player.objects.Single(o => o.name == "collideSound");
		player.frames(0.9f);
		Assert.False(sound == null);
		player.frames(0.2f);
		Assert.True(sound == null);
	}
}
