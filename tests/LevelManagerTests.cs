/*
 * Drives the game through Player the way the console would, passing command lines to Run. It then
 * checks the scene, the scripts' public GameObjects and labels, PlayerPrefs and the static
 * counters. Each test starts from the Menu scene built in the constructor and usually presses a
 * mode button to reach 2.ShootWall. It then uses pref, shots, balls and frames to set up the state
 * that ball and goal scripts would report. Frame commands use one-second frames, so N frames means
 * N seconds of play.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The scripts keep static state (PlayerPrefs, the mode flags, the counters), so these tests stay in one class,
// which xunit runs one test at a time, and each sets what it reads.
public class LevelManagerTests {
	private Player player;

	/// <summary>
	/// Flags and ad readiness are reset before new Player, because building Menu runs its scripts'
	/// Start at once; PlayerPrefs is left as it is.
	/// </summary>
	public LevelManagerTests(){
		LevelManager.challenge = LevelManager.arcade = LevelManager.timeattack = LevelManager.tektop = false;
		Advertisement.ready = false;
		player = new Player();
	}

	/// <summary>
	/// Valid only once 2.ShootWall is loaded, where LevelManager is listed first; in Menu the cast
	/// would fail.
	/// </summary>
	private LevelManager level {
		get { return (LevelManager)player.scripts[0]; }
	}

	[Fact]
	public void MenuShowsSavedGenelPuan(){
		player.Run("pref GenelPuan 250");
		Assert.Equal("250", ((menumanager)player.scripts[0]).paratext.text);
	}

	[Fact]
	public void ModeButtonLoadsShootWallInThatMode(){
		player.Run("arcade");
		Assert.Equal("2.ShootWall", player.scene);
		Assert.True(level.canvasarcade.activeSelf);
		Assert.False(level.canvaszaman.activeSelf);
		Assert.Equal("10", level.topsayisi.text);
	}

	[Fact]
	public void ChallengeClockRunsFromNextLevelAndAWinMovesLevelAndTargetUp(){
		player.Run("pref Level 3");
		player.Run("pref HedefSkor 300");
		player.Run("pref Skorun 300");
		player.Run("challange");
		// Ten one-second frames before nextlevelbutton leave the clock at 60, so it starts only
		// with the next level. Thirty more frames show 30, and another 30 end the level.
		player.Run("frames 10 1");
		Assert.Equal("60", level.text.text);
		player.Run("nextlevelbutton");
		Assert.False(level.challangegenelgorunum.activeSelf);
		player.Run("frames 30 1");
		Assert.Equal("30", level.text.text);
		player.Run("frames 30 1");
		Assert.True(level.challangegenelgorunum.activeSelf);
		// Skorun 300 meets HedefSkor 300, so the level is won: Level goes from 3 to 4, HedefSkor
		// from 300 to 400, and no fail notice is shown.
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Equal(400, PlayerPrefs.GetInt("HedefSkor"));
		Assert.False(level.failbildir.activeSelf);
	}

	[Theory]
	[InlineData(7, 700, 5, 500, 300)]
	[InlineData(5, 600, 5, 600, 100)]
	[InlineData(35, 3600, 35, 3600, 100)]
	public void FailedLevelGoesBackToTheCheckpointBelowIt(int saved, int target, int levelAfter, int targetAfter, int scoreAfter){
		player.Run("pref Level " + saved);
		player.Run("pref HedefSkor " + target);
		player.Run("pref Skorun 100");
		player.Run("challange");
		player.Run("nextlevelbutton");
		// Sixty one-second frames run the clock out with Skorun 100 below the target, which fails
		// the level.
		player.Run("frames 60 1");
		Assert.True(level.failbildir.activeSelf);
		Assert.Equal(levelAfter, PlayerPrefs.GetInt("Level"));
		Assert.Equal(targetAfter, PlayerPrefs.GetInt("HedefSkor"));
		Assert.Equal(scoreAfter, PlayerPrefs.GetInt("Skorun"));
	}

	[Fact]
	public void TimeAttackEndsAfterSixtySeconds(){
		player.Run("zaman");
		// Set after the mode button; the end screen's skortext2 is expected to show this 7.
		player.Run("pref TimePuan 7");
		player.Run("frames 59 1");
		Assert.False(level.menu2.activeSelf);
		player.Run("frames 1 1");
		Assert.True(level.menu2.activeSelf);
		Assert.True(level.sutsayisiObj.activeSelf);
		Assert.Equal("7", level.skortext2.text);
	}

	[Fact]
	public void TimeAttackShowsItsScoreCanvas(){
		player.Run("zaman");
		Assert.True(level.canvastimeattackpuan.activeSelf);
	}

	[Fact]
	public void SingleBallEndsWhenTheBallIsShot(){
		player.Run("tektop");
		Assert.False(level.menu2.activeSelf);
		player.Run("balls 0");
		Assert.True(level.menu2.activeSelf);
	}

	[Fact]
	public void ArcadeGoesOnAtOneBallAndEndsAtZero(){
		player.Run("arcade");
		player.Run("balls 1");
		Assert.False(level.menu2.activeSelf);
		player.Run("balls 0");
		Assert.True(level.menu2.activeSelf);
		Assert.Equal("0", level.topsayisi.text);
	}

	[Fact]
	public void SuccessRateIsGoalsPerHundredShots(){
		player.Run("arcade");
		player.Run("shots 3 2");
		// Two goals in three shots give 66.67, and the expected 66 shows the fraction is dropped
		// rather than rounded.
		Assert.Equal("66", level.basarioranitext.text);
	}

	[Fact]
	public void NextLevelZeroesBothCounters(){
		player.Run("challange");
		player.Run("shots 3 2");
		player.Run("nextlevelbutton");
		Assert.Equal(0, LevelManager.sutSayisi);
		Assert.Equal(0, LevelManager.golSayisi);
		player.Run("shots 2 2");
		// With both counters back at zero, 2 goals in 2 shots give 100 rather than a rate over all
		// five shots.
		Assert.Equal("100", level.basarioranitext.text);
	}

	[Fact]
	public void CloseButtonHidesTheOverview(){
		player.Run("challange");
		Assert.True(level.challangegenelgorunum.activeSelf);
		player.Run("chalanngekapamabutonu");
		Assert.False(level.challangegenelgorunum.activeSelf);
	}

	[Fact]
	public void MenuButtonLoadsMenuAndClearsTheMode(){
		player.Run("arcade");
		player.Run("pref ArcadePuan 5");
		player.Run("pref TimePuan 5");
		player.Run("pref TekTopPuan 5");
		player.Run("menubuton");
		Assert.Equal("Menu", player.scene);
		Assert.False(LevelManager.arcade);
		Assert.Equal(0, PlayerPrefs.GetInt("ArcadePuan"));
		Assert.Equal(0, PlayerPrefs.GetInt("TimePuan"));
		Assert.Equal(0, PlayerPrefs.GetInt("TekTopPuan"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void UnityAdsGoFirstAndStartAppIsTheFallback(bool ready){
		TextWriter stdout = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Advertisement.ready = ready;
		// A fresh Player is needed so that Menu's Start runs while output is captured and ready is
		// set.
		player = new Player();
		string menu = output.ToString();
		player.Run("arcade");
		// Keeps only the text written after the menu loaded, during the switch to 2.ShootWall.
		string shootWall = output.ToString().Substring(menu.Length);
		// Console is restored before asserting so that a failing assertion does not leave later
		// output going to the StringWriter.
		Console.SetOut(stdout);
		Assert.Equal(ready, menu.Contains("Unity Ads: ad shown"));
		Assert.Equal(!ready, menu.Contains("StartApp: full-screen ad shown"));
		Assert.Equal(ready, shootWall.Contains("Unity Ads: ad shown"));
	}
}
