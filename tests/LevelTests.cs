/*
 * Drives the game through Play's host commands (load a scene, click a method on an object, advance
 * frames, move an object, show state), then checks printed output, object activity, Time.timeScale
 * and PlayerPrefs. Each test relies on Play's constructor clearing prefs, so unlocks, money and
 * counters start from zero. Clicking OkBtnClick on the mission dialog is the usual step that
 * unfreezes play before anything else is tested.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void LevelStartsFrozenBehindMissionOneAndSlidesItsName()
	{
		// Scene 13 creates a banner first, so loading scene 2 shows that a level load hides it
		// while the game-over ad is preloaded.
		string output = Do("load 13", "click AdTest createBanner", "load 2", "frames 10");
		Assert.Contains("MoPub: loaded gameover", output);
		Assert.Contains("banner: hidden", output);
		Assert.True(Active("MissionDialoug"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Active("Pausebutton") || Active("BtnCarControls0") || Active("UiItems0"));
		Assert.NotNull(GameObject.Find("TimerGame").GetComponent<Timer>());
		Assert.Equal(0, RenderSettings.fogDensity);

		Do("click UiCamera OkBtnClick", "frames 125");
		// The level name slides right: x is 7.06 after 125 frames past OK and 20.9 after 250,
		// compared to 2 decimal places.
		Assert.Equal(7.06f, Get("Names").transform.position.x, 2);
		Assert.Contains("sprite Names: Names/l1", Do("frames 125", "show"));
		Assert.Equal(20.9f, Get("Names").transform.position.x, 2);
	}

	[Fact]
	public void ObjectiveIsTypedALetterATenthOfASecondThenHidden()
	{
		const string objective = "Truck is full drive it to supply milk \nand park it.";
		Do("load 2", "frames 100", "click UiCamera OkBtnClick", "frames 100");
		string typed = Get("help").GetComponent<TextMesh>().text;
		// After 100 frames roughly 19 or 20 characters are shown; the range absorbs a one-frame
		// timing difference.
		Assert.InRange(typed.Length, 19, 20);
		// xUnit takes the expected prefix first, so this checks that the shown text is a prefix of
		// the full objective.
		Assert.StartsWith(typed, objective);
		Assert.Contains("typewriter x" + objective.Length, Do("frames 240", "show"));
		Assert.Equal(objective, Get("help").GetComponent<TextMesh>().text);
		// The full text stays only briefly: 20 more frames after it completes, the help object is
		// inactive.
		Do("frames 20");
		Assert.False(Active("help"));
	}

	[Fact]
	public void MissionOkResumesPlay()
	{
		Do("load 2", "click UiCamera OkBtnClick");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("MissionDialoug"));
		Assert.True(Active("Pausebutton") && Active("BtnCarControls0") && Active("UiItems2"));
	}

	[Fact]
	public void IntroStoneHandsOverToTheGameplayCamerasAndThePanSetsTheCounter()
	{
		Do("load 2", "click UiCamera OkBtnClick", "frames 100");
		// While the stone is still moving, only the fall camera renders.
		Assert.NotEqual(0, Get("Stone").transform.position.z);
		Assert.True(Get("fallCamera").GetComponent<Camera>().enabled);
		Assert.False(Get("MainCamera").GetComponent<Camera>().enabled || Get("UiCamera").GetComponent<Camera>().enabled);
		Do("frames 460");
		// 560 frames after OK the stone is destroyed and the gameplay cameras take over again.
		Assert.DoesNotContain(Engine.objects, o => o.name == "Stone");
		Assert.True(Get("MainCamera").GetComponent<Camera>().enabled && Get("UiCamera").GetComponent<Camera>().enabled);
		Assert.False(Get("fallCamera").GetComponent<Camera>().enabled);

		// Moving UiCamera to x 1.7 is short of the trigger, while 1.8 marks the counter complete
		// and animated; loading scene 3 clears both static flags.
		Do("move UiCamera 1.7 0 0", "frames 1");
		Assert.False(Counter.IsCameraAnimated);
		Do("move UiCamera 1.8 0 0", "frames 1");
		Assert.True(Counter.Complete && Counter.IsCameraAnimated);
		Do("load 3");
		Assert.False(Counter.Complete || Counter.IsCameraAnimated);
	}

	[Fact]
	public void TimeUpAfterTheLevelsSecondsShowsTheTimeUpDialog()
	{
		// At 12450 frames the time-up dialog is not yet shown, but 200 frames later it is,
		// reporting 250 seconds and no money.
		Do("load 3", "click UiCamera OkBtnClick", "frames 12450");
		Assert.False(Active("Gamedialoge"));
		string output = Do("frames 200", "show");
		Assert.Contains("ad shown: gameover", output);
		Assert.Contains("sprite Gamedialoge: TimeUp", output);
		Assert.Contains("text TimeScore: 250 Sec", output);
		Assert.Contains("text MoneyScore: 0", output);
		Assert.Contains("Fail", output);
		Assert.False(Active("Nextbutton"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void RefuelOverThePadOpensTheFuelDialog()
	{
		Do("load 3", "click UiCamera OkBtnClick", "move Truck 10 1 0", "frames 1");
		// Driving onto the pad at (10, 1, 0) hides its renderer and pauses with the fuel dialog
		// until OkBtnFeul resumes.
		Assert.False(Get("FuelPad").GetComponent<MeshRenderer>().enabled);
		Assert.True(Active("FeulDialoug"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Active("BtnCarControls0"));
		Do("click UiCamera OkBtnFeul");
		Assert.False(Active("FeulDialoug"));
		Assert.True(Active("BtnCarControls0"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RefuelAddsTenSecondsAndNeedsAFuelTaggedPad()
	{
		// Touching the object at x 20 does not open the fuel dialog; only the pad does.
		Do("load 2", "click UiCamera OkBtnClick", "move Truck 20 2.5 0", "frames 5");
		Assert.False(Active("FeulDialoug"));
		Do("move Truck 10 1 0", "frames 1", "click UiCamera OkBtnFeul", "frames 12950");
		Assert.False(Active("Gamedialoge"));
		// With the refuel, time-up comes later and reports 260 seconds instead of 250, ten seconds
		// more.
		Assert.Contains("text TimeScore: 260 Sec", Do("frames 200", "show"));
	}

	[Fact]
	public void TruckTouchingAFuelCanHidesIt()
	{
		Do("load 2", "click UiCamera OkBtnClick", "move Truck 20 1 0", "frames 1");
		Assert.False(Active("FeulCan"));
		Assert.True(Active("FuelPad"));
	}

	[Fact]
	public void LevelCompleteAwardsMoneyUnlocksAndOffersNext()
	{
		string output = CompleteLevel();
		Assert.True(Active("Gamedialoge") && Active("Nextbutton"));
		Assert.Contains("text MoneyScore: 1000", output);
		Assert.Contains("text TimeScore: 0 Sec", output);
		Assert.Contains("Win", output);
		Assert.Contains("ad shown: gameover", output);
		// Completing scene 2 unlocks level 1.
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void UnlockOnlyAtOrPastTheHighestLevelAndMoneyAddsUp()
	{
		CompleteLevel();
		// Scene 3 raises the unlock to 2; replaying scene 2 does not change it, while money adds
		// up to 3 × 1000 = 3000.
		CompleteLevel(3);
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		CompleteLevel();
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		Assert.Equal(3000, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void LastLevelAndFreeModeShowNoNextButton()
	{
		// Scene 11 is the last level, so no Next button appears.
		CompleteLevel(11);
		Assert.True(Active("Gamedialoge"));
		Assert.False(Active("Nextbutton"));
		Do("load 12");
		// Scene 12 has no timer and pays 2000 rather than 1000.
		Assert.Null(GameObject.Find("TimerGame"));
		string output = CompleteLevel(12);
		Assert.Contains("text MoneyScore: 2000", output);
		Assert.False(Active("Nextbutton"));
	}

	[Fact]
	public void CrashShowsTheCrashedDialog()
	{
		// GameOverMessage 3 is the crash outcome, where CompleteLevel's 2 is the win.
		string output = Do("load 4", "click UiCamera OkBtnClick", "click UiCamera GameOverMessage 3", "frames 80", "show");
		Assert.Contains("sprite Gamedialoge: crashed", output);
		Assert.Contains("text MoneyScore: 0", output);
		Assert.Contains("Fail", output);
		Assert.Contains("ad shown: gameover", output);
		Assert.False(Active("Nextbutton"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseMenuResumesRestartsAndLeaves()
	{
		Do("load 2", "click UiCamera OkBtnClick", "click UiCamera PauseBtnClick", "frames 1");
		Assert.True(Active("PauseDialoge"));
		Assert.False(Active("Pausebutton") || Active("BtnCarControls0"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("ad shown: pauserestart", Do("click UiCamera ShowAdRestartPause"));
		Assert.Contains("ad shown: pausereturn", Do("click UiCamera ShowAdMenuPause"));
		Do("click UiCamera OnResumeClick");
		Assert.False(Active("PauseDialoge"));
		Assert.True(Active("Pausebutton") && Active("BtnCarControls0"));
		Assert.Equal(1, Time.timeScale);

		Do("frames 50", "click UiCamera OnRestartClick", "frames 2");
		// Restart reloads scene 2, which again opens on the frozen mission dialog.
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Active("MissionDialoug"));
		Assert.False(Active("Pausebutton"));
		Do("click UiCamera OnMenuClick", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		// Going to the menu loads scene 0 and stores ad_flag as 2.
		Assert.Equal(2, PlayerPrefs.GetInt("ad_flag"));
	}

	[Fact]
	public void RateUsCounterStopsAtTwo()
	{
		// Three trips to the menu raise rateus only to 2.
		for (int i = 0; i < 3; i++)
			Do("load 2", "click UiCamera OnMenuClick", "frames 1");
		Assert.Equal(2, PlayerPrefs.GetInt("rateus"));
	}

	[Fact]
	public void NextLoadsTheNextLevel()
	{
		CompleteLevel();
		string output = Do("click UiCamera OnNextClick", "frames 2", "show");
		Assert.Equal(3, Application.loadedLevel);
		// Next loads scene 3, whose name sprite is l2.
		Assert.Contains("sprite Names: Names/l2", output);
	}

	[Fact]
	public void LaterMissionShowsItsDialogAndFreezes()
	{
		// ShowDialoge 3 shows the Missions2 sprite and freezes play again.
		string output = Do("load 2", "click UiCamera OkBtnClick", "click UiCamera ShowDialoge 3", "show");
		Assert.Contains("sprite MissionDialoug: Missions2", output);
		Assert.False(Active("Pausebutton"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HandbrakeIsDrawnOnlyWhilePlaying()
	{
		// The handbrake is drawn at this rectangle only during play, not before OK, while paused
		// or after a crash.
		const string brake = "drawn: Handbrake at (670, 240, 64, 64)";
		Do("load 2", "frames 1");
		Assert.DoesNotContain(brake, Do("show"));
		Assert.Contains(brake, Do("click UiCamera OkBtnClick", "frames 1", "show"));
		Assert.DoesNotContain(brake, Do("click UiCamera PauseBtnClick", "frames 1", "show"));
		Do("click UiCamera OnResumeClick", "click UiCamera GameOverMessage 3", "frames 1");
		Assert.DoesNotContain(brake, Do("show"));
	}

	[Fact]
	public void FanTurnsEachFrame()
	{
		Do("load 2", "click UiCamera OkBtnClick", "frames 1");
		var before = Get("Fan").transform.rotation;
		Do("frames 1");
		Assert.NotEqual(before, Get("Fan").transform.rotation);
	}
}
