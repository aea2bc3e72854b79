/*
 * xUnit tests that drive the example host with scripted standard input and check what it prints.
 * Each test passes a script of host commands to Run, which redirects the console around
 * Program.Main. The test then searches the text for scene loads, GUI lines, sounds, Android calls
 * and truck positions, and uses IndexOf where order matters. The constructor resets the static
 * round level and time scale, because those outlive a run, while every run starts again from the
 * Menu scene in the same process.
 */
using System;
using System.IO;
using Xunit;

public class GameTests {
	public GameTests (){
		// The engine's state is static: clear what a restart of the app would.
		Truck.level = 0;
		UnityEngine.Time.timeScale = 1;
	}
	
	/// <summary>
	/// Each run calls Main afresh, which loads Menu and clears the scene, but statics such as
	/// Time.time and Truck.level carry over between runs.
	/// </summary>
	static string Run (string script){
		StringWriter output = new StringWriter();
		Console.SetIn(new StringReader(script));
		Console.SetOut(output);
		Program.Main();
		return output.ToString();
	}
	
	[Fact]
	public void MenuButtonsActOnReleaseOfTheLastTouchDown (){
		Assert.Contains("LoadLevel Level", Run("tap Start"));
		Assert.Contains("OpenURL market://details?id=com.truck.parkingsim", Run("tap Rate"));
		string quit = Run("tap Quit\ntap Start");
		Assert.Contains("Application.Quit", quit);
		Assert.DoesNotContain("LoadLevel Level", quit);
		// The bare release ends the latest touch, the one at (5, 5), so the touch on Start never
		// ends and nothing loads.
		Assert.DoesNotContain("LoadLevel Level", Run("press Start\npress 5 5\nrelease"));
	}
	
	[Fact]
	public void LevelStartsFromItsOwnPlaceAndKeepsItsOwnBox (){
		Truck.level = 13;
		string output = Run("tap Start\nenter ParkingBox");
		Assert.Contains("text: LEVEL: 14", output);
		// Level 13 shows as 14 and expects the truck at level4's start, (40, 0, 0), and box 3,
		// whose parkingLevel is 3.
		Assert.Contains("truck (40.0, 0.0, 0.0)", output);
		Assert.Contains("enter box 3", output);
	}
	
	[Fact]
	public void RoundTimesOutAndPlaysAgain (){
		// Each wait becomes frames of 0.1 s: wait 1 is 10 frames and wait 180 is 1800.
		string output = Run("tap Start\nclick OK, Got it\nwait 1\nwait 180\nclick PLAY AGAIN\nwait 2\nwait 180\nclick MAIN MENU");
		int timeOut = output.IndexOf("gui: GAME OVER | Oops. Time out | [PLAY AGAIN] | [MAIN MENU]");
		Assert.InRange(output.IndexOf("gui: 179 secs"), 0, timeOut);
		Assert.True(output.IndexOf("gui: 178 secs", timeOut) > timeOut);
		Assert.EndsWith("LoadLevel Menu", output.Trim());
	}
	
	[Fact]
	public void BarrierHitFailsTwoSecondsLater (){
		// The waits of 1.8 and 2.1 s fall on either side of the two-second delay after the hit.
		string round = "tap Start\nclick OK, Got it\nhit Barrier\nwait ";
		string early = Run(round + "1.8");
		Assert.Contains("sound: hit", early);
		Assert.DoesNotContain("GAME OVER", early);
		string output = Run(round + "2.1");
		Assert.Contains("sound: fail", output);
		Assert.Contains("gui: GAME OVER | Oops, you hit a barrier", output);
		Assert.Contains("Android callShowInterstitialAd()", output);
	}
	
	[Fact]
	public void ParkingSucceedsAfterFiveSecondsWithoutABarrier (){
		string round = "tap Start\nclick OK, Got it\nenter ParkingBox\n";
		string output = Run(round + "wait 5.1");
		Assert.Contains("sound: collect", output);
		Assert.Contains("sound: success", output);
		Assert.Contains("gui: CONGRATS", output);
		Assert.Contains("Android callShowInterstitialAd()", output);
		Assert.DoesNotContain("CONGRATS", Run(round + "hit Barrier\nwait 5.1"));
		// A check still pending when the round ends, or when it is played again, wins nothing.
		Assert.DoesNotContain("CONGRATS", Run("tap Start\nclick OK, Got it\nwait 177\nenter ParkingBox\nwait 5"));
		Assert.DoesNotContain("CONGRATS", Run(round + "hit Barrier\nwait 2.1\nclick PLAY AGAIN\nwait 3"));
	}
	
	[Fact]
	public void BackPausesTheRoundUntilNoOrYes (){
		string output = Run("tap Start\nclick OK, Got it\nwait 1\nback\nwait 5\nclick NO\nwait 1");
		Assert.Contains("gui: GO TO MAIN MENU? | [YES] | [NO]", output);
		Assert.Contains("gui: 178 secs", output);
		output = Run("tap Start\nclick OK, Got it\nback\nclick YES\ntap Start\nclick OK, Got it\nwait 1");
		Assert.Contains("LoadLevel Menu", output);
		Assert.Contains("gui: 179 secs", output);
	}
	
	[Fact]
	public void NextLevelLoadsTheNewLevel (){
		string output = Run("tap Start\nclick OK, Got it\nenter ParkingBox\nwait 5.1\nclick NEXT LEVEL\nenter ParkingBox");
		string next = output.Substring(output.LastIndexOf("LoadLevel Level"));
		Assert.Contains("text: LEVEL: 2", next);
		Assert.Contains("gui: HOW TO PLAY", next);
		Assert.Contains("truck (20.0, 0.0, 0.0)", next);
		Assert.Contains("enter box 1", next);
	}
	
	[Fact]
	public void PedalsDriveTheTruckAndTheButtonsReachIt (){
		string output = Run("tap Start\nclick OK, Got it\npress Gas\nwait 1\nrelease\npress Brake\nwait 3\nrelease\ntap Horn\ntap Reset");
		// At 20 km/h per second, the ten frames of wait 1 reach 20 km/h, and z grows by (2+4+…+20)
		// × 0.1 / 3.6 ≈ 3.1.
		int forward = output.IndexOf("text: 20 km/h D\ntruck (10.0, 0.0, 3.1) wheel (0.0, -0.8, 0.0, 0.6)");
		int backward = output.IndexOf("text: 15 km/h R\ntruck (10.0, 0.0, -2.8) wheel (0.0, 0.4, 0.0, 0.9)");
		Assert.InRange(forward, 0, backward);
		Assert.Contains("sound: horn", output);
		Assert.EndsWith("text: 0 km/h N\ntruck (10.0, 0.0, 0.0) wheel (0.0, 0.7, 0.0, 0.7)", output.Trim());
		// Each pedal is let go by the touch that pressed it, whatever touches begin in between.
		output = Run("tap Start\nclick OK, Got it\npress Gas\npress Brake\nrelease Gas\nwait 2\ntap Horn\nrelease Brake\nwait 3");
		Assert.Contains("text: 15 km/h R", output);
		Assert.Contains("text: 0 km/h N", output.Substring(output.LastIndexOf("sound: horn")));
	}
	
	[Fact]
	public void EachSceneShowsTheBanner (){
		string output = Run("tap Start\nwait 0.1");
		// The string splits into n+1 pieces for n banners: one banner for Menu's load and one for
		// Level's.
		Assert.Equal(2, output.Split("Android callShowBannerAd(True)").Length - 1);
	}
}
