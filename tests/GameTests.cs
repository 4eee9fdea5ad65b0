using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests run one at a time on the static engine stand-in.
public class GameTests
{
	public GameTests()
	{
		Host.LayOut();
		Engine.Quit = false;
		// Reset because finishing a level is expected to leave it at 0.2.
		Time.timeScale = 1;
		PlayerPrefs.SetInt("UnlockLevel", 0);
		LevelController.LevelLoaded = 0;
		CarController.CarSelected = 0;
	}

	/// Loads the scene, runs the commands and returns what they printed.
	static string Play(int scene, params string[] commands)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		if (scene >= 0) Engine.Load(scene);
		foreach (var command in commands) Host.Run(command);
		return output.ToString();
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so a hidden panel counts as not shown.
	/// </summary>
	static bool Shown(string name) => GameObject.Find(name) != null;
	static string Timer => GameObject.Find("Timer").GetComponent<Text>().text;
	static bool Kinematic => GameObject.Find("Player").GetComponent<Rigidbody>().isKinematic;

	[Fact]
	public void LoadingOpensHomeAfterSevenSeconds()
	{
		// 6.9 s is 442 frames and 0.1 s is 6 more, so 448 frames or exactly 7 s.
		Play(0, "wait 6.9");
		Assert.Equal(0, Application.loadedLevel);
		Play(-1, "wait 0.1");
		Assert.Equal("Home", Engine.Scenes[Application.loadedLevel].name);
	}

	[Fact]
	public void HomeExitsAndPlays()
	{
		Play(1, "btnExit");
		Assert.True(Shown("Exit panel"));
		Play(-1, "btnNo");
		Assert.False(Shown("Exit panel"));
		Play(-1, "btnYes");
		Assert.True(Engine.Quit);
		Play(1, "btnPlay");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ChosenCarIsDriven()
	{
		// The choice is expected to stop at both ends: four rights from 0 end at 3, and from 2,
		// three lefts then a right end at 1.
		Play(2, "btnRight", "btnRight", "btnRight", "btnRight");
		Assert.Equal(3, CarController.CarSelected);
		Assert.Single(Engine.Objects, o => o.activeSelf && o.GetComponent<Rotation>() != null);
		Play(-1, "btnLeft");
		Assert.Equal(2, CarController.CarSelected);
		Play(-1, "btnLeft", "btnLeft", "btnLeft", "btnRight");
		Assert.Equal(1, CarController.CarSelected);
		Play(-1, "btnLevels", "btnLevel 0");
		Assert.True(Shown("Car 2"));
		Assert.False(Shown("Ferari"));
	}

	[Fact]
	public void OnlyOpenLevelsStart()
	{
		PlayerPrefs.SetInt("UnlockLevel", 2);
		// Level 3 is above UnlockLevel 2, so the scene stays; level 2 opens GamePlay with the
		// player at z = 10 × 2.
		Play(3, "btnLevel 3");
		Assert.Equal(3, Application.loadedLevel);
		Play(-1, "btnLevel 2");
		Assert.Equal(4, Application.loadedLevel);
		Assert.True(Shown("Level 2"));
		Assert.False(Shown("Level 0"));
		var player = GameObject.Find("Player").transform;
		Assert.Equal(20, player.position.z);
		Assert.Equal(MathF.Sin(10 * MathF.PI / 180), player.rotation.y, 4);
	}

	[Fact]
	public void TimerCountsDownAndPauses()
	{
		LevelController.LevelLoaded = 4;
		Play(4, "wait 0.1");
		Assert.Equal("70", Timer);
		Play(-1, "wait 2", "btnPuse", "wait 2");
		Assert.Equal("68", Timer);
		Assert.True(Kinematic);
		Play(-1, "btnResume", "wait 2");
		Assert.Equal("66", Timer);
		Assert.False(Kinematic);
	}

	[Fact]
	public void TimeOutFailsOnce()
	{
		LevelController.LevelLoaded = 29;
		var output = Play(4, "wait 19.9");
		Assert.False(Shown("Fail panel"));
		output += Play(-1, "wait 0.2", "wait 1");
		Assert.True(Shown("Fail panel"));
		Assert.True(Kinematic);
		Assert.Single(output.Split('\n'), line => line.Contains("Failed"));
	}

	[Fact]
	public void CrashOnlyOnDanger()
	{
		Play(4, "wait 0.1", "hit Finish");
		Assert.False(Shown("Fail panel"));
		Assert.True(Shown("Player"));
		LevelController.LevelLoaded = 1;
		Play(4, "wait 0.1", "hit Truck");
		// The explosion copy is expected where level 1 puts the player, z = 10.
		Assert.Equal(10, GameObject.Find("Explosion(Clone)").transform.position.z);
		Assert.True(Shown("Fail panel"));
		Assert.False(Shown("Player"));
		var stopped = Timer;
		Play(-1, "wait 2");
		Assert.Equal(stopped, Timer);
	}

	[Fact]
	public void FinishInSlowMotionOpensNextLevel()
	{
		PlayerPrefs.SetInt("UnlockLevel", 3);
		LevelController.LevelLoaded = 3;
		Play(4, "wait 0.1", "hit Finish");
		Assert.Equal(0.2f, Time.timeScale);
		// At timeScale 0.2 each frame counts a fifth as much, so 2.4 s of frames is about 0.48
		// scaled seconds.
		Play(-1, "wait 2.4");
		Assert.False(Shown("Complete panel"));
		Play(-1, "wait 0.2");
		Assert.True(Shown("Complete panel"));
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockLevel"));
		Play(-1, "btnRetry", "wait 0.1");
		Assert.True(Shown("Level 4"));
		LevelController.LevelLoaded = 1;
		Play(4, "wait 0.1", "hit Finish", "wait 3");
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockLevel"));
		Play(-1, "btnNext");
		Assert.Equal("Levels", Engine.Scenes[Application.loadedLevel].name);
	}

	[Fact]
	public void ModelsTurnAndTrucksDrive()
	{
		Play(2, "wait 0.5");
		Assert.Equal(-MathF.Sqrt(0.5f), GameObject.Find("Ferari").transform.rotation.x, 3);
		Play(-1, "btnRight", "wait 0.5");
		Assert.Equal(MathF.Sqrt(0.5f), GameObject.Find("Car 2").transform.rotation.x, 3);
		Play(4, "wait 1");
		Assert.Equal(3, GameObject.Find("Truck").transform.position.x, 3);
	}

	[Fact]
	public void GamePlayRetriesAndGoesHome()
	{
		ADManager.showInterstitial = false;
		Play(4, "wait 5", "btnRetry", "wait 0.1");
		Assert.Equal("50", Timer);
		Play(-1, "btnLevels");
		Assert.Equal(3, Application.loadedLevel);
		Play(4, "btnHome");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(ADManager.showInterstitial);
	}
}
