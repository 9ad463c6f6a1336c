/*
 * Drives the menu scenes end to end through Program.Start and Program.Command, checking the text
 * screen they return and the values saved in PlayerPrefs. Each test seeds any prefs it needs,
 * calls Program.Start to rebuild the levels and load MainMenu, then issues click, wait and send
 * commands. A click runs 2 frames, a send 1, and "wait S" runs S*60 rounded frames, so "wait 0.1"
 * is 6 frames. Assertions match whole lines of the screen: the level line, one line per object and
 * AudioSource, and one per drawn GUI entry.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

//The engine is static: one test at a time
[assembly: CollectionBehavior (DisableTestParallelization = true)]

//Each test plays the start as a player would, from a fresh prefs file
public class MenuTests
{
	public MenuTests ()
	{
		// xUnit builds a new instance for each test, so each test gets its own new temp file path
		// here.
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.GetTempFileName ());
	}

	static string Play (string command)
	{
		// Returns the screen after the command's frames, or the usage line if the command does not
		// parse.
		return Program.Command (command);
	}

	/// <summary>
	/// Each row pairs a saved car and track index n with the card, track name, length and race
	/// level it should produce.
	/// </summary>
	[Theory]
	[InlineData (0, "DrawTexture 1,461 350x250 carTexture1", "Track 1", "2.05 Km", "CarScene")]
	[InlineData (1, "DrawTexture 1,461 320x220 carTexture2", "Track 2", "3.5 Km", "desrt")]
	[InlineData (2, "DrawTexture 1,461 320x220 carTexture3", "Track 3", "4.5 Km", "Map3")]
	public void MainMenuShowsTheRaceAndRacesThroughLoadingOnTheSelectedTrack (int n, string card, string track, string length, string level)
	{
		// These prefs are set before Program.Start, which does not touch PlayerPrefs, so the menu
		// reads them on its first frames.
		PlayerPrefs.SetInt ("CarNumber", n);
		PlayerPrefs.SetInt ("SelectedTrack", n);
		PlayerPrefs.SetInt ("NumberofLap", 2);
		PlayerPrefs.SetInt ("Toatal Coins", 700);
		PlayerPrefs.SetInt ("Race Wins", 3);
		var screen = Program.Start ();
		Assert.Contains (card + "\n", screen);
		Assert.Contains ("Label 51,191 1000x1000 " + track + "\n", screen);
		Assert.Contains ("Label 231,251 600x600 2\n", screen);
		Assert.Contains ("Label 171,361 600x600 " + length + "\n", screen);
		Assert.Contains ("Label 901,16 350x200 700\n", screen);
		Assert.Contains ("Label 961,61 350x200 3\n", screen);
		// The click's 2 frames only reach Loading; the 6 frames of "wait 0.1" let it go on to the
		// race level.
		Assert.StartsWith ("level Loading\n", Play ("click 440 690"));
		Assert.StartsWith ("level " + level + "\n", Play ("wait 0.1"));
	}

	[Fact]
	public void MenuButtonsOnEachScreenLoadTheirLevel ()
	{
		Program.Start ();
		// Each pair is a command and the level whose name must head the screen after it; some
		// buttons pass through Loading and need a wait before their level shows.
		var route = new[] {
			("click 894 406", "Tracks"), ("click 894 519", "Settings"), ("click 894 294", "Car Garage"),
			("click 894 519", "Loading"), ("wait 0.1", "Settings"), ("click 894 406", "Tracks"),
			("click 894 294", "Car Garage"), ("click 894 406", "Loading"), ("wait 0.1", "Tracks"),
			("click 894 183", "MainMenu"), ("click 894 519", "Settings"), ("click 894 183", "MainMenu"),
			("click 894 294", "Loading"), ("wait 0.1", "Car Garage"), ("click 894 183", "Loading"),
			("wait 0.1", "MainMenu"), ("click 894 631", "Credits")
		};
		// The route runs in order, each step starting from the level the one before it reached.
		foreach (var (command, level) in route)
			Assert.StartsWith ("level " + level + "\n", Play (command));
	}

	[Fact]
	public void LoadingMutesTheCarSoundAndLoadsItsLevelAfterItsDelay ()
	{
		// The trailing space after the volume stops "volume=1" from also matching a longer number.
		Assert.Contains ("clip=car_Sound volume=1 ", Program.Start ());
		var screen = Play ("click 894 294");
		Assert.StartsWith ("level Loading\n", screen);
		Assert.Contains ("clip=car_Sound volume=0 ", screen);
		Assert.Contains ("Label 780.25,710.25 500x500 Loading\n", screen);
		// "wait 0.05" rounds to 3 frames, which is already enough to leave Loading.
		Assert.StartsWith ("level Car Garage\n", Play ("wait 0.05"));
	}

	/// <summary>
	/// Starts the game, clicks through Loading and waits 6 frames, returning the first Car Garage
	/// screen.
	/// </summary>
	static string OpenGarage ()
	{
		Program.Start ();
		Play ("click 894 294");
		return Play ("wait 0.1");
	}

	[Fact]
	public void GarageBrowsesTheSixCarsAndTurnsTheShownOne ()
	{
		var screen = OpenGarage ();
		Assert.Contains ("Label 331,161 200x100 Sport car 207\n", screen);
		Assert.DoesNotContain ("Button 76,391 54x64", screen);
		// Repeated right-arrow clicks end on the last car, where that arrow button is no longer
		// drawn.
		for (int i = 0; i < 6; i++)
			screen = Play ("click 700 420");
		Assert.Contains ("Label 266,161 300x100 Sport car 217\n", screen);
		Assert.Contains ("Label 621,566 50x50 V12\n", screen);
		Assert.Contains ("Label 611,631 120x50 370 Km/h\n", screen);
		Assert.Contains ("Car1 active=False", screen);
		Assert.DoesNotContain ("Button 676,391 54x64", screen);
		screen = Play ("click 100 420");
		Assert.Contains ("Sport car 215\n", screen);
		Assert.Contains ("Car6 active=False", screen);
		// "wait 1" runs 60 frames; positions print with at most two decimals, so the shown car
		// reads (-4, 0.2, -6).
		Assert.Contains ("Car5 active=True position=(-4, 0.2, -6) rotation=21\n", Play ("wait 1"));
	}

	[Fact]
	public void GarageSelectSavesTheCarAndReturnsToTheMenu ()
	{
		// Marking car 2 as available beforehand lets it be selected without buying it.
		PlayerPrefs.SetInt ("AvailableCar2", 1);
		OpenGarage ();
		Play ("click 700 420");
		Play ("click 700 420");
		Assert.StartsWith ("level Loading\n", Play ("click 600 700"));
		Assert.Equal (2, PlayerPrefs.GetInt ("CarNumber"));
		var screen = Play ("wait 0.1");
		Assert.StartsWith ("level MainMenu\n", screen);
		Assert.Contains ("carTexture3\n", screen);
	}

	[Fact]
	public void GarageUnlocksALockedCarOnlyWithEnoughCoinsAndYes ()
	{
		// With 1500 coins, one 1000-point unlock leaves 500, which is too few for the second
		// locked car.
		PlayerPrefs.SetInt ("Toatal Coins", 1500);
		OpenGarage ();
		var screen = Play ("click 700 420");
		Assert.Contains ("Label 10,230 300x100 1000 Points Required\n", screen);
		Assert.Contains ("Button 541,664 236x66 \n", screen);
		Assert.DoesNotContain ("selectBtnTexture", screen);
		Assert.Contains ("Button 240,400 130x50 YES\n", Play ("click 600 700"));
		// Clicking at this point leaves the car locked, as the pref check below shows.
		Assert.DoesNotContain ("YES", Play ("click 500 425"));
		Assert.Equal (0, PlayerPrefs.GetInt ("AvailableCar1"));
		Play ("click 600 700");
		Assert.Contains ("RepeatButton 531,661 200x100 selectBtnTexture\n", Play ("click 300 425"));
		Assert.Equal (1, PlayerPrefs.GetInt ("AvailableCar1"));
		Assert.Equal (500, PlayerPrefs.GetInt ("Toatal Coins"));
		Play ("click 700 420");
		// The next locked car asks again; choosing cancel keeps it locked and the 500 coins
		// unchanged.
		Assert.Contains ("Button 335,450 130x50 CANCEL\n", Play ("click 600 700"));
		Assert.DoesNotContain ("CANCEL", Play ("click 400 475"));
		Assert.Equal (0, PlayerPrefs.GetInt ("AvailableCar2"));
		Assert.Equal (500, PlayerPrefs.GetInt ("Toatal Coins"));
	}

	[Fact]
	public void TracksKeepLapsWithinOneToFour ()
	{
		Program.Start ();
		// Opening Tracks shows the lap count 3; one plus click raises it to 4 and the plus button
		// goes away.
		Assert.Contains ("Label 561,531 20x50 3\n", Play ("click 894 406"));
		var screen = Play ("click 726 556");
		Assert.Contains ("Label 561,531 20x50 4\n", screen);
		Assert.DoesNotContain ("Button 701,531", screen);
		Assert.Equal (4, PlayerPrefs.GetInt ("NumberofLap"));
		// Four minus clicks from 4 stop at 1, and the minus button is then no longer drawn.
		for (int i = 0; i < 4; i++)
			screen = Play ("click 671 556");
		Assert.Contains ("Label 561,531 20x50 1\n", screen);
		Assert.DoesNotContain ("Button 646,531", screen);
		Assert.Equal (1, PlayerPrefs.GetInt ("NumberofLap"));
	}

	[Fact]
	public void TracksSelectOnlyAnUnlockedTrack ()
	{
		// Only track 2 is unlocked here, so stepping on to track 3 shows the lock and hides the
		// select button.
		PlayerPrefs.SetInt ("2ndTrack", 1);
		Program.Start ();
		Play ("click 894 406");
		var screen = Play ("click 728 420");
		Assert.Contains ("Label 36,158 100x50 Track 2\n", screen);
		Assert.DoesNotContain ("lockedTexture", screen);
		screen = Play ("click 728 420");
		Assert.Contains ("DrawTexture 351,221 300x165 lockedTexture\n", screen);
		Assert.DoesNotContain ("selectBtnTexture", screen);
		Play ("click 278 420");
		Play ("click 726 556");
		Assert.Contains ("Track 2\n", Play ("click 600 700"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedTrack"));
		Assert.Equal (4, PlayerPrefs.GetInt ("NumberofLap"));
	}

	[Fact]
	public void SettingsMoveTheVolumesAndSaveThemWithTheTransmission ()
	{
		Program.Start ();
		var screen = Play ("click 894 519");
		Assert.Contains ("DrawTexture 99,441 300x20 progressBar_Music\n", screen);
		// The music bar width follows its volume: 0.25 gives 300, and one step down to 0.225 gives
		// 270.
		Assert.Contains ("clip=backGround_Music volume=0.25 ", Play ("click 440 452"));
		screen = Play ("click 64 452");
		Assert.Contains ("DrawTexture 99,441 270x20 progressBar_Music\n", screen);
		Assert.Contains ("clip=backGround_Music volume=0.225 ", screen);
		Assert.Equal (0.225f, PlayerPrefs.GetFloat ("backGroundVolume"), 3);
		// Ten more steps of 0.025 from 0.225 go past zero, yet the bar and volume stay at 0.
		for (int i = 0; i < 10; i++)
			screen = Play ("click 64 452");
		Assert.Contains ("DrawTexture 99,441 0x20 progressBar_Music\n", screen);
		Assert.Contains ("clip=backGround_Music volume=0 ", screen);
		// The FX volume steps by 0.1 through FXSound, so 1 becomes 0.9 and the bar 270, and the
		// played clip is the settings one.
		screen = Play ("click 64 525");
		Assert.Contains ("DrawTexture 99,515 270x20 progressBar_FX\n", screen);
		Assert.Contains ("clip=settings_Sound volume=0.9 ", screen);
		Assert.Equal (0.9f, PlayerPrefs.GetFloat ("fxSoundVolume"), 3);
		Assert.Contains ("clip=settings_Sound volume=1 ", Play ("click 440 525"));
		Play ("click 169 289");
		Assert.Equal (1, PlayerPrefs.GetInt ("tranmission"));
		Assert.Contains ("DrawTexture 371,271 48x36 transmission_select\n", Play ("click 499 289"));
		Assert.Equal (0, PlayerPrefs.GetInt ("tranmission"));
		Assert.Equal (1, PlayerPrefs.GetInt ("set_Manual_Texture"));
		Assert.Equal (0, PlayerPrefs.GetInt ("set_Auto_Texture"));
		Play ("click 894 183");
		screen = Play ("click 894 519");
		Assert.Contains ("DrawTexture 371,271 48x36 transmission_select\n", screen);
		Assert.Contains ("DrawTexture 99,441 0x20 progressBar_Music\n", screen);
		Assert.Contains ("DrawTexture 99,515 300x20 progressBar_FX\n", screen);
		// Restarting rebuilds the objects through Engine.Reset but leaves the prefs, so the saved
		// transmission remains.
		Program.Start ();
		Assert.Equal (0, PlayerPrefs.GetInt ("tranmission"));
	}

	[Fact]
	public void MusicPlaysAndSwitchesItsSounds ()
	{
		PlayerPrefs.SetFloat ("backGroundVolume", 0.1f);
		PlayerPrefs.SetFloat ("fxSoundVolume", 0.5f);
		Assert.Contains ("clip=backGround_Music volume=0.1 pitch=1 loop=True playing=True\n", Program.Start ());
		Assert.Contains ("clip=backGround_gamePlay volume=0.1 ", Play ("send Sound gamePlaySound"));
		Assert.Contains ("clip=backGround_Music volume=0.1 ", Play ("send Sound menuSound"));
		// The car pitch is a static field, so setting it here is seen by the next adjustPitch
		// message.
		Music.car_SoundPitch = 1.5f;
		Assert.Contains ("clip=car_Sound volume=0.5 pitch=1.5 loop=True playing=True\n", Play ("send Sound adjustPitch"));
		Play ("send Sound adjustVolume");
		Assert.Contains ("clip=car_Sound volume=0.5 ", Play ("send Sound adjustCarFX"));
		Assert.Contains ("clip=skidSoundClip volume=0.05 pitch=0.65 ", Play ("send Sound playSkiddingSound"));
		PlayerPrefs.SetFloat ("fxSoundVolume", 0.02f);
		Assert.Contains ("clip=skidSoundClip volume=0.02 ", Play ("send Sound playSkiddingSound"));
	}

	[Fact]
	public void ButtonPressPlaysItsClipAtTheSavedFxVolume ()
	{
		PlayerPrefs.SetFloat ("fxSoundVolume", 0.4f);
		Program.Start ();
		Assert.Contains ("clip=menu_Sound volume=0.4 pitch=1 loop=False playing=True\n", Play ("click 894 183"));
	}

	[Fact]
	public void MiniCameraIsActiveInARaceUntilDestroyed ()
	{
		Program.Start ();
		Play ("click 440 690");
		Assert.Contains ("MiniCamera active=True", Play ("wait 0.1"));
		// "send" calls the method by name through SendMessage on the object found as MiniCamera.
		Assert.Contains ("MiniCamera active=False", Play ("send MiniCamera Destroy"));
	}

	[Fact]
	public void UpgradeButtonsBuyStatsUntilFull ()
	{
		// Each upgrade costs 1000 coins: 1500 buys one step of 142 and leaves 500, too few for a
		// second.
		PlayerPrefs.SetInt ("Toatal Coins", 1500);
		Program.Start ();
		Play ("click 485 540");
		Assert.Equal (142, PlayerPrefs.GetInt ("Car1 Acceleration"));
		Assert.Contains ("Label 901,16 350x200 500\n", Play ("click 485 540"));
		Assert.Equal (142, PlayerPrefs.GetInt ("Car1 Acceleration"));
		PlayerPrefs.SetInt ("Toatal Coins", 1000);
		// At 284 one more step reaches 426, after which that row's plus button is gone while the
		// next row's stays.
		PlayerPrefs.SetInt ("Car1 Acceleration", 284);
		var screen = Play ("click 485 540");
		Assert.Equal (426, PlayerPrefs.GetInt ("Car1 Acceleration"));
		Assert.DoesNotContain ("Button 466,521 40x40 +", screen);
		Assert.Contains ("Button 483,575 40x40 +\n", screen);
	}
}
