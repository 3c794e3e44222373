/*
 * Checks a round in the Play Area. Each test uses Play.Round, which opens every car and level and
 * walks the menus to the chosen pair; it then types drive, wait, press and hit commands and checks
 * the round's set-up, camera, timer, siren, boost and round buttons. Heading and Gap compare
 * directions on the ground plane in degrees, so the camera and arrow checks can allow a tolerance.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class PlayAreaTests
{
	/// <summary>
	/// Compass heading from one point to another on the XZ plane: 0° lies along +z and 90° along
	/// +x, shifted into 0 to 360. For a step of (0, 0, -1), Atan2(0, -1) gives 180.
	/// </summary>
	static float Heading(Vector3 from, Vector3 to) => (float)((Math.Atan2(to.x - from.x, to.z - from.z) * 180 / Math.PI + 360) % 360);
	/// <summary>
	/// Smallest angle between two headings, from 0 to 180. With a = 10 and b = 350: -340 % 360 is
	/// -340, and adding 540 gives 200; 200 % 360 less 180 is 20. The 540 keeps C#'s signed
	/// remainder positive.
	/// </summary>
	static float Gap(float a, float b) => Math.Abs(((a - b) % 360 + 540) % 360 - 180);

	[Fact]
	public void Set_up_keeps_the_chosen_car_the_level_band_theft_car_sky_arrows_and_minimap()
	{
		// With car 3 at level 25, only that police car and the theft car for levels 21 to 30 are
		// active; level 25 has no fog and uses the first sky.
		Play.Round(3, 25);

		Assert.Equal(new[] { "Police Car 3" }, Play.Active("Police Car"));
		Assert.Equal(new[] { "Theft Car 3" }, Play.Active("Theft Car"));
		Assert.False(RenderSettings.fog);
		Assert.Equal("Sky 1", RenderSettings.skybox.name);
		Transform arrow = Play.Car.transform.GetComponentsInChildren<Arrow>().Single().transform;
		// After a second's drive and a stop, the arrow sits on the car and points at the theft car
		// to within 0.01°.
		Play.Type("drive 10", "wait 1", "drive 0");
		Assert.Equal(Play.Car.transform.position, arrow.position);
		Assert.InRange(Gap(Heading(Play.Car.transform.position, GameObject.Find("Theft Car 3").transform.position), arrow.eulerAngles.y), 0, 0.01);
		// The minimap's viewport rect is in screen fractions: a box a quarter of the screen wide
		// near the top right.
		Rect map = Play.Get<Camera>("Minimap Camera").rect;
		Assert.Equal((0.73f, 0.7f, 0.25f, 0.27f), (map.x, map.y, map.width, map.height));
	}

	[Theory]
	[InlineData(10, 1)]
	[InlineData(11, 2)]
	[InlineData(40, 4)]
	[InlineData(41, 5)]
	public void Theft_car_goes_by_band_of_ten_levels(int level, int theftCar)
	{
		// The theft car's number is (level - 1) / 10 + 1 in integer division: level 10 gives 1, 11
		// gives 2, 40 gives 4 and 41 gives 5.
		Play.Round(1, level);
		Assert.Equal(new[] { "Theft Car " + theftCar }, Play.Active("Theft Car"));
	}

	[Fact]
	public void Foggy_levels_get_grey_fog_and_their_sky()
	{
		Play.Round(1, 8);
		// Only the red channel is checked: 225 of 255, to four places.
		Assert.True(RenderSettings.fog);
		Assert.Equal(225f / 255f, RenderSettings.fogColor.r, 4);
		Assert.Equal("Sky 2", RenderSettings.skybox.name);
	}

	[Fact]
	public void Camera_walks_bonnet_then_three_chase_views_then_bonnet()
	{
		Play.Round(1, 1);
		var chase = Play.Get<CamHandle>("Main Camera");
		// The bonnet view is the one camera under the police car; it starts on, with the chase
		// camera off.
		Camera bonnet = Play.Car.transform.GetComponentsInChildren<Camera>().Single();
		Assert.True(bonnet.enabled);
		Assert.False(chase.NormalCam.enabled);

		// Three presses step the chase camera through these distance and height pairs, switching
		// the bonnet camera off; a fourth press goes back to the bonnet.
		foreach (var (distance, height) in new[] { (3f, 1.5f), (2.5f, 2f), (2f, 1f) })
		{
			Play.Type("press ChangeAngle");
			Assert.Equal((distance, height), (chase.distance, chase.height));
			Assert.True(chase.NormalCam.enabled);
			Assert.False(bonnet.enabled);
		}
		Play.Type("press ChangeAngle");
		Assert.True(bonnet.enabled);
		Assert.False(chase.NormalCam.enabled);
	}

	[Fact]
	public void Chase_camera_follows_behind_widens_with_speed_and_turns_when_reversing()
	{
		Play.Round(1, 1);
		Transform view = GameObject.Find("Main Camera").transform, car = Play.Car.transform;
		// At 20 m/s the chase view widens to 70° and sits behind the car: the heading from camera
		// to car matches the car's yaw within 5°.
		Play.Type("press ChangeAngle", "drive 20", "wait 2");
		Assert.Equal(70f, Play.Get<Camera>("Main Camera").fieldOfView, 2);
		Assert.InRange(Gap(car.eulerAngles.y, Heading(view.position, car.position)), 0, 5);

		// After 4 s in reverse the camera has swung round, so that heading is now about 140° off
		// the car's yaw.
		Play.Type("drive -5", "wait 4");
		Assert.InRange(Gap(car.eulerAngles.y + 140, Heading(view.position, car.position)), 0, 5);
	}

	[Fact]
	public void Round_start_places_the_car_starts_the_sounds_and_after_four_and_a_half_seconds_the_siren()
	{
		Play.Round(5, 1);
		Vector3 at = Play.Car.transform.position;
		// Every spawn point is at height -6.5; x and z come from this list of ten, and any of them
		// passes.
		Assert.Equal(-6.5f, at.y);
		Assert.Contains((at.x, at.z), new[] { (44f, 54.65f), (44f, 39f), (-5.5f, 50f), (-6.5f, 23f), (0f, 16f), (26f, -25f), (30f, -54f), (51f, -40f), (45f, -18f), (15f, 53f) });
		// Car 5 plays the bus engine clip; HighAcc stays quiet, the splash music stops and the
		// banner is hidden.
		Assert.True(Play.Sounding("PoliceRadioClip"));
		Assert.True(Play.Sounding("BusEngineClip"));
		Assert.False(Play.Sounding("HighAcc"));
		Assert.False(Play.Sounding("SplashAreaClip"));
		Assert.False(Play.Get<GoogleMobileAdsDemoScript>("ADs").banner);
		Assert.False(Play.Sounding("policeSirenClip"));

		// The siren, the area's sound and the siren lights start 4.5 s into the round.
		Play.Type("wait 4.5");
		Assert.True(Play.Sounding("policeSirenClip"));
		Assert.True(Play.Sounding("playAreaSound"));
		Assert.NotEmpty(Play.Active("Siren Light"));
	}

	[Fact]
	public void Timer_counts_down_from_three_minutes_and_time_up_stops_the_checks()
	{
		Play.Round(1, 1);
		Play.Type("wait 5");
		// After 5 s the clock reads 2:54, and the time is up 175 s later, 180 in all.
		Assert.Equal("2:54", Play.Get<Text>("TXT_Time").text);

		Play.Type("wait 175");
		Assert.True(Play.On("timeUp"));
		// Four hits at 36 km/h would win before time up, but after it they do not.
		Play.Type("drive 10", "hit Theft Car 1", "hit Theft Car 1", "hit Theft Car 1", "hit Theft Car 1", "wait 1");
		Assert.False(Play.On("busted"));
	}

	[Fact]
	public void Pause_stops_time_and_sounds_and_Play_restores_them_as_SirenActive_says()
	{
		Play.Round(1, 1);
		Play.Type("wait 5", "press Pause");
		Assert.True(Play.On("pause"));
		// Pause stops the game clock with a zero time scale and silences the siren, the area sound
		// and the engine loop.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Play.Sounding("policeSirenClip") || Play.Sounding("playAreaSound") || Play.Sounding("HighAcc"));

		Play.Type("press Play");
		Assert.False(Play.On("pause"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Sounding("policeSirenClip") && Play.Sounding("playAreaSound") && Play.Sounding("HighAcc"));

		// With the siren switched off before the pause, Play brings the round back but leaves the
		// siren silent.
		Play.Type("press SirenOff", "press Pause", "press Play");
		Assert.False(Play.Sounding("policeSirenClip"));
	}

	[Fact]
	public void Siren_buttons_swap_icons_lights_sound_and_SirenActive()
	{
		Play.Round(1, 1);
		Play.Type("wait 5", "press SirenOff");
		// The two icons swap, both siren lights go out and SirenActive is saved as 0; SirenOn
		// reverses each of these.
		Assert.Equal((false, true), (Play.On("sirenOn"), Play.On("sirenOff")));
		Assert.Empty(Play.Active("Siren Light"));
		Assert.False(Play.Sounding("policeSirenClip"));
		Assert.Equal(0, Play.Pref("SirenActive"));

		Play.Type("press SirenOn");
		Assert.Equal((true, false), (Play.On("sirenOn"), Play.On("sirenOff")));
		Assert.Equal(2, Play.Active("Siren Light").Length);
		Assert.True(Play.Sounding("policeSirenClip"));
		Assert.Equal(1, Play.Pref("SirenActive"));
	}

	[Fact]
	public void Boost_uses_a_charge_for_twelve_seconds_and_with_none_left_only_blurs()
	{
		Play.Round(1, 1);
		var car = Play.Car.GetComponent<RCC_CarControllerV3>();
		var blur = Play.Get<MotionBlur>("Main Camera");
		Play.Type("press BusterStart");
		// Charges start at 15: one press leaves 14 and raises torque to 1500 and top speed to 100,
		// with motion blur.
		Assert.Equal("14", Play.Get<Text>("tt1").text);
		Assert.Equal((1500f, 100f), (car.engineTorque, car.maxspeed));
		Assert.True(blur.enabled);

		Play.Type("wait 12");
		// Twelve seconds later the boost puts back 800 and 40, the values the stub starts with.
		Assert.Equal((800f, 40f), (car.engineTorque, car.maxspeed));
		Assert.False(blur.enabled);

		// Each of 14 more presses takes a charge, leaving 0. Once the 12 s are over, a press with
		// none left only turns the blur on, and the car's values stay as they are.
		Play.Type(Enumerable.Repeat("press BusterStart", 14).Append("wait 12").Append("press BusterStart").ToArray());
		Assert.Equal("0", Play.Get<Text>("tt1").text);
		Assert.Equal((800f, 40f), (car.engineTorque, car.maxspeed));
		Assert.True(blur.enabled);

		Play.Type("press BusterOffChild");
		// BusterOffChild sets 1500 and 1000 and turns the blur off.
		Assert.Equal((1500f, 1000f), (car.engineTorque, car.maxspeed));
		Assert.False(blur.enabled);
	}

	[Fact]
	public void Reset_puts_the_car_back_at_spawn_height_nudged_by_at_most_half_a_unit()
	{
		Play.Round(1, 1);
		Transform car = Play.Car.transform;
		// The car is lifted to y = 3 so that the reset's drop back to -6.5 shows.
		car.position = new Vector3(car.position.x, 3, car.position.z);
		Vector3 before = car.position;

		// x and z may move by up to half a unit either way.
		Play.Type("press Reset");
		Assert.Equal(-6.5f, car.position.y);
		Assert.InRange(car.position.x - before.x, -0.5f, 0.5f);
		Assert.InRange(car.position.z - before.z, -0.5f, 0.5f);
	}

	[Fact]
	public void Home_goes_to_Splash_with_the_listener_back_on_SOUND()
	{
		Play.Round(1, 1);
		// In the Play Area, SOUND has no listener; going Home to Splash gives it one again.
		Assert.Null(Play.Get<AudioListener>("SOUND"));
		Play.Type("press Home");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.NotNull(Play.Get<AudioListener>("SOUND"));
	}

	[Theory]
	[InlineData("Restart")]
	[InlineData("CompleteTryAgain")]
	[InlineData("FailTryagain")]
	[InlineData("FailNext")]
	public void Round_buttons_reload_the_Play_Area(string button)
	{
		Play.Round(1, 1);
		// Each of these four buttons reloads the Play Area, as the printed scene line shows.
		Assert.Contains("Scene: Play Area", Play.Type("press " + button));
	}

	[Fact]
	public void CompleteNext_goes_to_the_next_level_but_not_past_fifty()
	{
		Play.Round(1, 1);
		// CompleteNext from level 1 saves index 1, the second level; from level 50, index 49, it
		// stays at 49.
		Assert.Contains("Scene: Play Area", Play.Type("press CompleteNext"));
		Assert.Equal(1, Play.Pref("Choose Level 1"));

		Play.Round(1, 50);
		Play.Type("press CompleteNext");
		Assert.Equal(49, Play.Pref("Choose Level 1"));
	}
}
