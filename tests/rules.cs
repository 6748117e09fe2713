/*
 * The rules that the jobs rest on: level rows, the gap rule, the landing snap and the over-charge.
 */
using UnityEngine;
using Xunit;
using mode = victor.eGameMode;

public class rules
{
	[Fact]
	public void a_level_row_applies_only_at_its_exact_score()
	{
		victor vic = play.started();
		vic.score = 2;
		play.jumpOnto(0.7f);
		play.until(() => vic.curMode == mode.GM_GAMING);
		Assert.Equal(1.8f, vic.fillPowerTime);
		// Overwriting the value shows whether the landing at score 4 sets it again; it stays 1.5,
		// so only the landing at 3 changed it.
		vic.fillPowerTime = 1.5f;
		play.jumpOnto(0.7f);
		play.until(() => vic.curMode == mode.GM_GAMING);
		Assert.Equal(4, vic.score);
		Assert.Equal(1.5f, vic.fillPowerTime);
	}

	[Fact]
	public void at_rest_off_the_next_platform_ends_the_round_only_over_a_narrow_gap()
	{
		foreach (float gap in new[] { 1.2f, 3f })
		{
			victor vic = play.started();
			Transform first = vic.buildings[0].transform;
			float width = vic.buildings[1].GetComponent<SpriteRenderer>().size.x;
			// Offsetting by half the width puts the next platform's near side gap units past
			// first.x + 1.
			vic.buildings[1].transform.position = new Vector3(first.position.x + 1f + gap + width / 2, -7f);
			play.charge(0.1f);
			play.release();
			// Placing the role at rest after the jump begins tests the resting rule without any
			// jump motion.
			vic.roleObj.transform.position = new Vector3(first.position.x + 1.3f, -4.45f);
			vic.roleObj.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			player.frames(1f);
			// The expected mode follows from comparing each gap with rectdiagonal.
			Assert.Equal(gap <= vic.rectdiagonal ? mode.GM_OVER : mode.GM_JUMPING, vic.curMode);
		}
	}

	[Fact]
	public void nearing_the_next_platform_snaps_the_spin_to_the_next_multiple_of_90_and_drops_straight()
	{
		victor vic = play.started();
		play.jumpOnto(0.7f);
		Rigidbody2D rb = vic.roleObj.GetComponent<Rigidbody2D>();
		// With no spin left, only the snap can move 100 degrees, and the next multiple of 90 is
		// 180.
		vic.roleObj.transform.rotation = Quaternion.Euler(0f, 0f, 100f);
		rb.angularVelocity = 0f;
		play.until(() => vic.roleObj.transform.rotation.eulerAngles.z != 100f);
		Assert.Equal(180f, vic.roleObj.transform.rotation.eulerAngles.z, 3);
		Assert.Equal(0f, rb.velocity.x);
	}

	[Fact]
	public void the_over_charge_second_starts_again_with_each_charge()
	{
		victor vic = play.started();
		play.jumpOnto(vic.fillPowerTime + 0.5f);
		play.until(() => vic.curMode == mode.GM_GAMING);
		Assert.Equal(1, vic.score);
		// Held without release, past fillPowerTime, the round is still under way.
		play.charge(vic.fillPowerTime + 0.7f);
		Assert.Equal(mode.GM_GAMING, vic.curMode);
	}
}
