/*
 * Checks how collisions and timing change or end a round. They cover damage to the health bar; the
 * win over the theft car by four fast hits, a four-second push or a hit while it lies overturned;
 * the stars and reward that follow; and the wreck or game over of a lost round. Each test starts
 * from Play.Round and types drive, hit, push, roll and wait commands. Speeds are typed in m/s
 * while the rules are in km/h, 1 m/s being 3.6 km/h. Health reads the bar's size from 0 to 1, so a
 * cost of 20 shows as 0.2.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundEndTests
{
	static float Health => Play.Get<Scrollbar>("HealthBar").size;

	[Fact]
	public void Building_hits_cost_twenty_from_18_kmh_ten_from_5_and_nothing_below()
	{
		Play.Round(1, 1);
		// 5.1 m/s is 18.36 km/h, just over 18, so the cost is 20 and health goes from 1 to 0.8.
		Play.Type("drive 5.1", "hit Building");
		Assert.Equal(0.8f, Health, 3);
		Assert.True(Play.Sounding("CarAccidentClip"));
		// 1.4 m/s is 5.04 km/h and costs 10; 1.3 m/s is 4.68 km/h, under 5, and costs nothing.
		Play.Type("drive 1.4", "hit Building");
		Assert.Equal(0.7f, Health, 3);
		Play.Type("drive 1.3", "hit Building");
		Assert.Equal(0.7f, Health, 3);
	}

	[Fact]
	public void Barrier_costs_speed_in_kmh_times_one_and_a_half_with_an_effect_gone_ten_seconds_later()
	{
		Play.Round(1, 1);
		// 10 m/s is 36 km/h, and 36 × 1.5 = 54, so health drops from 1 to 0.46.
		Play.Type("drive 10", "hit Barrier");
		Assert.Equal(0.46f, Health, 3);
		Assert.True(Play.Sounding("CarAccidentClip"));
		// At the car, which has driven on for one 0.02 s frame at 10 m/s since.
		Assert.InRange((Play.Car.transform.position - GameObject.Find("effect11(Clone)").transform.position).magnitude, 0, 0.21);

		// The effect is removed 10 s after it is made.
		Play.Type("wait 10");
		Assert.Null(GameObject.Find("effect11(Clone)"));
	}

	[Fact]
	public void Lamp_and_box_play_their_own_sounds()
	{
		Play.Round(1, 1);
		// A lamp plays only the metal clip; the box clip is left for the box.
		Play.Type("hit Lamp");
		Assert.True(Play.Sounding("MetalTagClip"));
		Assert.False(Play.Sounding("BoxTagClip"));
		Play.Type("hit Box");
		Assert.True(Play.Sounding("BoxTagClip"));
	}

	[Fact]
	public void Four_fast_hits_on_the_theft_car_win_three_stars_then_the_reward_and_level_complete()
	{
		Play.Round(1, 1, "CLEAR_LEVEL=0", "REWARD=500");
		// 10 m/s is 36 km/h, above the 20 needed. Three counted hits are not enough; the fourth
		// busts the theft car.
		Play.Type("drive 10", "wait 1", "hit Theft Car 1", "hit Theft Car 1", "hit Theft Car 1");
		Assert.False(Play.On("busted"));
		Play.Type("hit Theft Car 1");
		Assert.True(Play.On("busted"));
		// Won with almost the whole time left: three stars, stored under the zero-based key
		// Level_0_Star, and play slows to a quarter of its speed.
		Assert.True(Play.On("Star 3"));
		Assert.False(Play.On("Star 1") || Play.On("Star 2"));
		Assert.Equal(3, Play.Pref("Level_0_Star"));
		Assert.Equal(0.25f, Time.timeScale);

		// Five seconds on, level 1 is cleared, 500 is added to the 500 coins, the panel shows the
		// 500 won and the round's sounds stop; the interstitial comes only within the next 8 s.
		string printed = Play.Type("wait 5");
		Assert.Equal(1, Play.Pref("CLEAR_LEVEL"));
		Assert.Equal(1000, Play.Pref("REWARD"));
		Assert.Equal("500", Play.Get<Text>("RewardTXT").text);
		Assert.True(Play.On("levelComplete"));
		Assert.False(Play.Sounding("policeSirenClip") || Play.Sounding("playAreaSound") || Play.Sounding("HighAcc"));
		Assert.DoesNotContain("interstitial", printed);
		Assert.Contains("Ad: interstitial shown", Play.Type("wait 8"));
	}

	[Fact]
	public void Hits_below_20_kmh_do_not_count()
	{
		Play.Round(1, 1);
		// 5 m/s is 18 km/h, under 20, so none of the hits counts.
		Play.Type("drive 5", "wait 1", "hit Theft Car 1", "hit Theft Car 1", "hit Theft Car 1", "hit Theft Car 1", "wait 1");
		Assert.False(Play.On("busted"));
	}

	[Theory]
	[InlineData(1, 10, true)]
	[InlineData(1, 11, false)]
	[InlineData(2, 20, true)]
	[InlineData(2, 21, false)]
	[InlineData(3, 30, true)]
	[InlineData(3, 31, false)]
	[InlineData(4, 40, true)]
	[InlineData(4, 41, false)]
	[InlineData(5, 50, true)]
	public void Pushing_the_theft_car_four_seconds_wins_on_the_levels_the_car_counts(int car, int level, bool wins)
	{
		// A 3.9 s push is not yet a win, and 0.1 s more makes 4 s. Police car c wins this way up
		// to level 10c but not at 10c + 1; car 5 wins at level 50.
		Play.Round(car, level);
		string theftCar = Play.Active("Theft Car").Single();
		Play.Type("push " + theftCar + " 3.9");
		Assert.False(Play.On("busted"));
		Play.Type("push " + theftCar + " 0.1");
		Assert.Equal(wins, Play.On("busted"));
	}

	[Fact]
	public void Hitting_the_theft_car_while_it_lies_turned_over_wins_once_and_not_after_time_up()
	{
		Play.Round(1, 1, "REWARD=500");
		// Once rolled onto its roof, the theft car is busted by any hit, with no speed needed;
		// further hits and waits pay the 500 only once.
		Play.Type("roll Theft Car 1 180", "hit Theft Car 1");
		Assert.True(Play.On("busted"));
		Play.Type("wait 5", "hit Theft Car 1", "wait 5");
		Assert.Equal(1000, Play.Pref("REWARD"));

		Play.Round(1, 1, "REWARD=500");
		// 181 s is past the three minutes, so the same roll and hit win nothing and the coins stay
		// at 500.
		Play.Type("wait 181", "roll Theft Car 1 180", "hit Theft Car 1", "wait 5");
		Assert.True(Play.On("timeUp"));
		Assert.False(Play.On("busted"));
		Assert.Equal(500, Play.Pref("REWARD"));
	}

	[Theory]
	[InlineData(99, 3)]
	[InlineData(100, 2)]
	[InlineData(164, 2)]
	[InlineData(165, 1)]
	public void Stars_go_by_the_time_left(int secondsGone, int stars)
	{
		Play.Round(1, 1);
		// Counted in seconds waited after arriving: up to 99 gives 3 stars, 100 to 164 give 2, and
		// 165 gives 1.
		Play.Type("wait " + secondsGone, "roll Theft Car 1 180", "hit Theft Car 1");
		Assert.True(Play.On("Star " + stars));
		Assert.Equal(stars, Play.Pref("Level_0_Star"));
	}

	[Fact]
	public void A_worse_win_keeps_the_best_stars_and_CLEAR_LEVEL()
	{
		Play.Round(1, 1, "Level_0_Star=3", "CLEAR_LEVEL=7");
		// A 1-star win after 170 s leaves the stored 3 stars and the higher CLEAR_LEVEL of 7 as
		// they were.
		Play.Type("wait 170", "roll Theft Car 1 180", "hit Theft Car 1", "wait 5");
		Assert.True(Play.On("Star 1"));
		Assert.Equal(3, Play.Pref("Level_0_Star"));
		Assert.Equal(7, Play.Pref("CLEAR_LEVEL"));
	}

	[Fact]
	public void Health_at_zero_wrecks_the_car_then_the_crash_alert_then_an_ad()
	{
		Play.Round(1, 1);
		// 20 m/s is 72 km/h, costing 108 of 100 and taking health to zero. One 0.02 s frame later
		// the wreck effects exist and the siren has stopped, but the main canvas stays.
		Play.Type("wait 5", "drive 20", "hit Barrier", "wait 0.02");
		Assert.NotNull(GameObject.Find("effect(Clone)"));
		Assert.NotNull(GameObject.Find("TirePop(Clone)"));
		Assert.False(Play.Sounding("policeSirenClip"));
		Assert.True(Play.On("mainCanvas"));

		// Half a second on, the canvas hides; the crash alert comes 3 s after that, with the
		// sounds off.
		Play.Type("wait 0.5");
		Assert.False(Play.On("mainCanvas"));
		Assert.False(Play.On("crashAlert"));
		Play.Type("wait 3");
		Assert.True(Play.On("crashAlert"));
		Assert.False(Play.Sounding("playAreaSound") || Play.Sounding("HighAcc"));
		// The interstitial follows 2 s after the alert, and only once: 30 s more bring none.
		Assert.Contains("Ad: interstitial shown", Play.Type("wait 2"));
		Assert.DoesNotContain("interstitial", Play.Type("wait 30"));
	}

	[Fact]
	public void A_car_turned_over_for_five_seconds_is_wrecked_but_one_righted_in_time_is_not()
	{
		Play.Round(1, 1);
		string car = Play.Car.name;
		// Righted after 4 s, the car is not wrecked and the canvas stays.
		Play.Type("roll " + car + " 90", "wait 4", "roll " + car + " 0", "wait 2");
		Assert.True(Play.On("mainCanvas"));
		// A brief roll 5 s before does not cut short the next one.
		Play.Type("roll " + car + " 90", "wait 0.3", "roll " + car + " 0", "wait 4.8", "roll " + car + " 90", "wait 1", "roll " + car + " 0", "wait 4");
		Assert.True(Play.On("mainCanvas"));

		// Five seconds on its side wreck the car; the extra 0.6 s covers the canvas hiding 0.5 s
		// after the wreck.
		Play.Type("roll " + car + " 90", "wait 5.6");
		Assert.False(Play.On("mainCanvas"));
		Assert.NotNull(GameObject.Find("TirePop(Clone)"));
	}

	[Fact]
	public void Hitting_a_pedestrian_holds_the_car_plays_the_death_and_ends_the_round()
	{
		Play.Round(1, 1);
		// The car is held by freezing its X and Z position, and game over waits.
		Play.Type("wait 5", "drive 5", "hit Man");
		Assert.True(Play.On("Bk"));
		Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ, Play.Car.GetComponent<Rigidbody>().constraints);
		Assert.True(Play.Sounding("CarAccidentClip") && Play.Sounding("MaleDeathClip"));
		Assert.False(Play.Sounding("FemaleDeathClip"));
		Assert.Equal("death", Play.Get<Animation>("Man").clip);
		Assert.False(Play.On("gameOver"));

		// Two seconds later the pedestrian's rotation is frozen and game over shows with the
		// round's sounds stopped; an interstitial follows 2 s after.
		Play.Type("wait 2");
		Assert.Equal(RigidbodyConstraints.FreezeRotation, Play.Get<Rigidbody>("Man").constraints);
		Assert.True(Play.On("gameOver"));
		Assert.False(Play.Sounding("policeSirenClip") || Play.Sounding("playAreaSound") || Play.Sounding("HighAcc"));
		Assert.Contains("Ad: interstitial shown", Play.Type("wait 2"));

		// A woman plays the female clip and the same death animation.
		Play.Type("hit Woman");
		Assert.True(Play.Sounding("FemaleDeathClip"));
		Assert.Equal("death", Play.Get<Animation>("Woman").clip);
	}

	[Fact]
	public void FailBack_hides_game_over_and_frees_the_car()
	{
		Play.Round(1, 1);
		// FailBack hides game over, brings back the main canvas and clears the car's constraints.
		Play.Type("hit Man", "wait 2", "press FailBack");
		Assert.False(Play.On("gameOver"));
		Assert.True(Play.On("mainCanvas"));
		Assert.Equal(RigidbodyConstraints.None, Play.Car.GetComponent<Rigidbody>().constraints);
	}

	[Fact]
	public void Engine_loops_follow_the_speed_and_the_bus_clip_its_own_pitch()
	{
		Play.Round(1, 1);
		// 6.944 m/s is about 25 km/h. The low loops reach pitch 2.5, and the high loops half pitch
		// and half volume.
		Play.Type("drive 6.944", "wait 1");
		Assert.Equal(2.5f, Play.Get<AudioSource>("LowAcc").pitch, 2);
		Assert.Equal(2.5f, Play.Get<AudioSource>("LowDicc").pitch, 2);
		Assert.Equal(0.5f, Play.Get<AudioSource>("HighAcc").pitch, 2);
		Assert.Equal(0.5f, Play.Get<AudioSource>("HighAcc").volume, 2);
		Assert.Equal(0.5f, Play.Get<AudioSource>("HighDicc").volume, 2);

		Play.Round(5, 1);
		// Car 5 at 5 m/s, 18 km/h, gives the bus clip pitch 0.36, while HighAcc stays at pitch 1.
		Play.Type("drive 5", "wait 1");
		Assert.Equal(0.36f, Play.Get<AudioSource>("BusEngineClip").pitch, 2);
		Assert.Equal(1f, Play.Get<AudioSource>("HighAcc").pitch);
	}

	[Fact]
	public void Hydrant_makes_one_fountain_at_its_place_on_the_first_hit()
	{
		Play.Round(1, 1);
		// A second hit makes no second fountain, and the one made stands at the hydrant.
		Play.Type("hit Hydrant", "hit Hydrant");
		GameObject[] fountains = EngineHost.Objects.Where(o => o.name == "Fountain(Clone)").ToArray();
		Vector3 at = Assert.Single(fountains).transform.position;
		Assert.Equal((12f, -7.465f, 30f), (at.x, at.y, at.z));
	}

	[Fact]
	public void Path_gizmos_join_neighbouring_points_with_a_sphere_at_each_line_end()
	{
		Play.Round(1, 1);
		// The gizmos are printed as text; trimming each line also drops carriage returns.
		string[] drawn = Play.Type("gizmos").Trim().Split('\n').Select(l => l.Trim()).ToArray();
		// Six lines are three line-and-sphere pairs, joining four neighbouring points. The path
		// starts at one of the spawn points, and each sphere sits at the end of its line.
		Assert.Equal(6, drawn.Length);
		Assert.StartsWith("line (44.00, -6.50, 54.65) to (29.00, -6.50, 44.65)", drawn[0]);
		Assert.Equal("sphere (29.00, -6.50, 44.65) radius 0.1", drawn[1]);
		Assert.Equal("sphere (-1.00, -6.50, 24.65) radius 0.1", drawn[5]);
	}
}
