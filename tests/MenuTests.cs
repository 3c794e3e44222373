/*
 * Checks the menu scenes (Splash, Choose Car, Choose Level and Loading) as a player meets them.
 * Each test writes its saved values with Play.Start, types commands through Play.Type, then reads
 * scene names, saved prefs, enabled behaviours, playing audio or printed lines. Play.Start
 * restarts the program from a fresh prefs file, so a test begins from only the values it lists.
 * The tests share static engine state, which is why the assembly attribute in Play runs them one
 * at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Splash_opens_with_banner_hidden_highlights_and_first_run_values()
	{
		// An empty prefs file is a first run, and the asserts below show what it saves: REWARD
		// 500, both sound flags 1 and Not 100.
		string printed = Play.Start();

		Assert.Contains("Ad: banner shown", printed);
		// DoesNotContain with a predicate: none of the four menu highlights may be enabled on
		// arrival.
		Assert.DoesNotContain(new[] { "play", "rateUs", "feedBack", "exit" }, Play.On);
		Assert.True(Play.On("SoundOn"));
		Assert.True(Play.Sounding("SplashAreaClip"));
		Assert.Equal(new[] { 500, 1, 1, 100 }, new[] { "REWARD", "TOON_Sound", "PlayArea_Sound", "Not" }.Select(Play.Pref));
	}

	[Fact]
	public void Sound_toggle_flips_the_saved_flag_icons_and_music()
	{
		// PlayArea_Sound=0 opens muted; each SoundOnOff press flips that saved flag between 0 and
		// 1, together with the two icons and the splash music.
		Play.Start("Not=100", "TOON_Sound=1", "PlayArea_Sound=0");
		Assert.True(Play.On("SoundOff"));
		Assert.False(Play.Sounding("SplashAreaClip"));

		Play.Type("press SoundOnOff");
		Assert.Equal(1, Play.Pref("PlayArea_Sound"));
		Assert.True(Play.On("SoundOn"));
		Assert.False(Play.On("SoundOff"));
		Assert.True(Play.Sounding("SplashAreaClip"));

		Play.Type("press SoundOnOff");
		Assert.Equal(0, Play.Pref("PlayArea_Sound"));
		Assert.True(Play.On("SoundOff"));
		Assert.False(Play.Sounding("SplashAreaClip"));
	}

	[Fact]
	public void Links_show_their_highlight_and_open_an_address()
	{
		Play.Start("Not=100");

		// Each link enables its own highlight and disables the one before, as rateUs going off
		// after MoreGame shows.
		Assert.Contains("Open URL: https://play.google.com/store", Play.Type("press RateUs"));
		Assert.True(Play.On("rateUs"));
		Assert.Contains("Open URL: https://play.google.com/store", Play.Type("press MoreGame"));
		Assert.True(Play.On("feedBack"));
		Assert.False(Play.On("rateUs"));
		// The policy link prints the bare store host with no path; stripping carriage returns lets
		// the newline match whatever line endings the platform writes.
		Assert.Contains("Open URL: https://play.google.com\n", Play.Type("press PolicyLink").Replace("\r", ""));
	}

	[Fact]
	public void Exit_highlights_steps_BG_and_ends_the_program()
	{
		Play.Start("Not=100", "BG=2");

		// Program.Run gives false when a command ends the program; Exit also adds one to BG first,
		// so 2 becomes 3.
		Assert.False(Program.Run("press Exit"));
		Assert.True(Play.On("exit"));
		Assert.Equal(3, Play.Pref("BG"));
	}

	[Fact]
	public void Play_loads_Choose_Car()
	{
		Play.Start("Not=100");
		Assert.Contains("Scene: Choose Car", Play.Type("press Play"));
	}

	[Fact]
	public void Car_browsing_wraps_both_ways_and_shows_lock_and_price()
	{
		Play.Start("Not=100", "REWARD=2500");
		// Left from the first car wraps round to Car 5, and Choose Car 1 holds the zero-based
		// index, 4. Car 5 is not bought, so the lock and bar show, with its 10000 price beside the
		// coins.
		Play.Type("press Play", "press Leftarrow");
		Assert.Equal(new[] { "Car 5" }, Play.Active("Car "));
		Assert.Equal(4, Play.Pref("Choose Car 1"));
		Assert.True(Play.On("Lock"));
		Assert.True(Play.On("Bar"));
		Assert.Equal("10000", Play.Get<Text>("Car_Price_Txt").text);
		Assert.Equal("$ 2500", Play.Get<Text>("CoinTXT").text);

		// Right from Car 5 wraps back to Car 1, which needs no purchase, so the lock and price
		// hide.
		Play.Type("press Rightarrow");
		Assert.Equal(new[] { "Car 1" }, Play.Active("Car "));
		Assert.False(Play.On("Lock"));
		Assert.False(Play.On("Car_Price_Txt"));

		// Two more steps reach Car 3: index 2, price 3000.
		Play.Type("press Rightarrow", "press Rightarrow");
		Assert.Equal(2, Play.Pref("Choose Car 1"));
		Assert.Equal("3000", Play.Get<Text>("Car_Price_Txt").text);
	}

	[Fact]
	public void Buying_takes_the_price_only_when_the_coins_cover_it()
	{
		Play.Start("Not=100", "REWARD=2500");
		// Car 2 costs 1000: the 2500 coins drop to 1500, and BUY_CAR_2 is written as 100.
		Play.Type("press Play", "press Rightarrow", "press BuyClick");
		Assert.Equal(1500, Play.Pref("REWARD"));
		Assert.Equal(100, Play.Pref("BUY_CAR_2"));
		Assert.False(Play.On("Lock"));
		Assert.Equal("$ 1500", Play.Get<Text>("CoinTXT").text);

		// Car 3's 3000 is more than the 1500 left, so nothing is taken and BUY_CAR_3 still reads
		// 0, as an unset key does.
		Play.Type("press Rightarrow", "press BuyClick");
		Assert.Equal(1500, Play.Pref("REWARD"));
		Assert.Equal(0, Play.Pref("BUY_CAR_3"));
		Assert.True(Play.On("Lock"));
	}

	[Fact]
	public void Next_stays_on_a_locked_car_and_Back_shows_an_ad_then_Splash()
	{
		Play.Start("Not=100");
		// Car 2 is still locked, so NEXT stays put; stepping back to the owned Car 1 lets it
		// through.
		Play.Type("press Play", "press Rightarrow", "press NEXT");
		Assert.Equal("Choose Car", Application.loadedLevelName);

		Play.Type("press Leftarrow", "press NEXT");
		Assert.Equal("Choose Level", Application.loadedLevelName);

		// The first Back returns to Choose Car; the second shows an interstitial and only then
		// loads Splash.
		Play.Type("press Back");
		string printed = Play.Type("press Back");
		Assert.True(printed.IndexOf("Ad: interstitial shown") < printed.IndexOf("Scene: Splash"));
		Assert.Equal("Splash", Application.loadedLevelName);
	}

	[Fact]
	public void Level_locks_follow_CLEAR_LEVEL_and_stars_follow_the_saved_counts()
	{
		Play.Start("Not=100", "CLEAR_LEVEL=0");
		Play.Type("press Play", "press NEXT");
		// With CLEAR_LEVEL 0 only Level_1 is open. Range(2, 49) covers buttons 2 to 50, and
		// pressing a closed one changes nothing, because Button.Click checks interactable.
		Assert.All(Enumerable.Range(2, 49), n => Assert.False(Play.Get<Button>("Level_" + n).interactable));
		Play.Type("press Level_2");
		Assert.Equal("Choose Level", Application.loadedLevelName);

		Play.Start("Not=100", "CLEAR_LEVEL=3", "Level_2_Star=3", "Level_3_Star=1");
		Play.Type("press Play", "press NEXT");
		// Buttons open up to CLEAR_LEVEL + 1: with 3, Level_4 opens, and Level_5 stays closed with
		// its first RawImage enabled.
		Assert.True(Play.Get<Button>("Level_4").interactable);
		Assert.False(Play.Get<Button>("Level_5").interactable);
		Assert.True(Play.Get<Button>("Level_5").GetComponentsInChildren<RawImage>()[0].enabled);
		// Star keys are zero-based: Stars n reads Level_{n-1}_Star. So Stars 2 reads the unset
		// Level_1_Star as 0, Stars 3 reads 3 and Stars 4 reads 1.
		Assert.Equal(new[] { "0 stars", "3 stars", "1 stars" }, new[] { 2, 3, 4 }.Select(n => Play.Get<RawImage>("Stars " + n).texture.name));
	}

	[Fact]
	public void Paging_plays_the_clip_of_the_page_left_and_stops_at_both_ends()
	{
		Play.Start("Not=100");
		// Previous on the first page plays nothing, so the clip is still null.
		Play.Type("press Play", "press NEXT", "press Previous");
		var panel = Play.Get<Animation>("panel1");
		Assert.Null(panel.clip);

		// Fifty levels make five pages of ten. Each Next plays the clip named for the page being
		// left; a fifth Next on the last page plays nothing, leaving 31_40_Next. Previous mirrors
		// this from 41_50 down to 11_20 and stops at the first page.
		foreach (var (button, clip) in new[] { ("Next", "1_10_Next"), ("Next", "11_20_Next"), ("Next", "21_30_Next"), ("Next", "31_40_Next"), ("Next", "31_40_Next"),
			("Previous", "41_50_Prev"), ("Previous", "31_40_Prev"), ("Previous", "21_30_Prev"), ("Previous", "11_20_Prev"), ("Previous", "11_20_Prev") })
		{
			Play.Type("press " + button);
			Assert.Equal(clip, panel.clip);
		}
	}

	[Fact]
	public void Picking_a_level_saves_its_index_and_loads_Loading_and_Back_returns_to_Choose_Car()
	{
		Play.Start("Not=100", "CLEAR_LEVEL=49");
		// CLEAR_LEVEL 49 opens all fifty levels, and Level_25 is saved as index 24.
		Play.Type("press Play", "press NEXT", "press Level_25");
		Assert.Equal(24, Play.Pref("Choose Level 1"));
		Assert.Equal("Loading", Application.loadedLevelName);

		Play.Start("Not=100");
		// Back from Choose Level returns to Choose Car.
		Play.Type("press Play", "press NEXT", "press Back");
		Assert.Equal("Choose Car", Application.loadedLevelName);
	}

	[Fact]
	public void Loading_counts_one_percent_a_tenth_of_a_second_then_activates_the_Play_Area()
	{
		Play.Start("Not=100");
		Play.Type("press Play", "press NEXT", "press Level_1");
		// Entering Loading hides the banner ad.
		Assert.False(Play.Get<GoogleMobileAdsDemoScript>("ADs").banner);

		// Counting 1% every 0.1 s, 5 s reach 50% and a half-full bar, and 10 s reach 100%, when
		// the Play Area loads.
		Play.Type("wait 5");
		Assert.Equal("50%", Play.Get<Text>("countertxt").text);
		Assert.Equal(0.5f, Play.Get<Image>("LevelSCR").fillAmount, 3);

		Play.Type("wait 5");
		Assert.Equal("Play Area", Application.loadedLevelName);
	}

	[Fact]
	public void Sound_rules_one_SOUND_across_scenes_silent_effects_and_BG_steps()
	{
		Play.Start("Not=100", "TOON_Sound=0", "PlayArea_Sound=1");
		Play.Type("press Play", "press Back");
		Assert.Equal("Splash", Application.loadedLevelName);
		// SOUND and ADs are kept across scenes, and a second visit to Splash makes no second copy
		// of either.
		Assert.Single(EngineHost.Objects, o => o.name == "SOUND");
		Assert.Single(EngineHost.Objects, o => o.name == "ADs");
		// With TOON_Sound 0, neither the button click nor the splash music plays, although
		// PlayArea_Sound is 1.
		Assert.False(Play.Sounding("buttonsound"));
		Assert.False(Play.Sounding("SplashAreaClip"));

		// Each pause adds one to BG, starting from the unset 0 and wrapping from 3 back to 0.
		foreach (int step in new[] { 1, 2, 3, 0 })
		{
			Play.Type("pause");
			Assert.Equal(step, Play.Pref("BG"));
		}
	}

	[Fact]
	public void UI_scaling_fills_the_parent_and_fits_buttons_by_the_smaller_factor()
	{
		Play.Start("Not=100");
		// The Background fills its parent, 1920 by 1080.
		Assert.Equal((1920f, 1080f), (Play.Get<RectTransform>("Background").sizeDelta.x, Play.Get<RectTransform>("Background").sizeDelta.y));
		// The button is scaled by the smaller of its two fit factors, so both sides share one
		// factor and it stays twice as wide as it is high.
		Vector2 button = Play.Get<RectTransform>("Play Button").sizeDelta;
		Assert.Equal(360f, button.x, 3);
		Assert.Equal(180f, button.y, 3);
	}

	[Fact]
	public void Car_models_turn_a_quarter_degree_each_frame()
	{
		Play.Start("Not=100");
		Play.Type("press Play");
		float before = GameObject.Find("Car 1").transform.eulerAngles.y;
		Play.Type("wait 1");
		// One second of 0.02 s frames is 50 frames, and 50 × 0.25° = 12.5°.
		Assert.Equal(12.5f, GameObject.Find("Car 1").transform.eulerAngles.y - before, 2);
	}

	[Fact]
	public void Dragging_moves_a_car_model_under_the_mouse_at_the_same_depth()
	{
		Play.Start("Not=100");
		Play.Type("press Play");
		Transform car = GameObject.Find("Car 1").transform;
		// Depth is the screen-space z, which the drag has to keep.
		float depth = Camera.main.WorldToScreenPoint(car.position).z;

		Play.Type("drag Car 1 1200 700");
		Vector3 seen = Camera.main.WorldToScreenPoint(car.position);
		// The car lands under the pointer to one decimal place, at its old depth.
		Assert.Equal(1200f, seen.x, 1);
		Assert.Equal(700f, seen.y, 1);
		Assert.Equal(depth, seen.z, 3);
	}
}
