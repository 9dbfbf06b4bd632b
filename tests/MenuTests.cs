/*
 * Drives the host through a text console: xUnit gives each test a new instance, but PlayerPrefs,
 * Engine and the captured output all live in static state that carries over between tests. A test
 * sets the prefs it depends on, starts the main menu through Start, then types commands through
 * Run and checks the printed text. Each command runs 50 frames of 0.02 seconds, one second of game
 * time, and the text holds every line printed during those frames. Click coordinates are screen
 * pixels, tested against button rects after GUI.matrix scaling.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test starts the program as its start does, PlayerPrefs in memory, and types commands; each command
// runs one second of frames and prints the last one.
public class MenuTests
{
	/// <summary>
	/// Shared by Console.SetOut; its builder is cleared so each read holds only the latest start or
	/// command.
	/// </summary>
	StringWriter output = new StringWriter();

	/// <summary>
	/// PlayerPrefs.Open is never called here, so the file stays null and Save writes nothing;
	/// values live only in memory.
	/// </summary>
	void Start(int music = 0, int fx = 0, int width = 1024, int height = 768)
	{
		// Set before Host.Start, because Sound reads Music on the first frame and loops the
		// background only when it is 0.
		PlayerPrefs.SetInt("Music", music);
		PlayerPrefs.SetInt("FX", fx);
		output.GetStringBuilder().Clear();
		Console.SetOut(output);
		Host.Start(width, height);
		// Runs the first second so Awake and Start have run and the menu has drawn once.
		Host.Run("wait");
	}

	string Run(string command)
	{
		output.GetStringBuilder().Clear();
		Host.Run(command);
		return output.ToString();
	}

	[Fact]
	public void MainMenuOpensWithItsSoundsAndScalesToTheScreen()
	{
		PlayerPrefs.SetInt("SelectMission", 4);
		PlayerPrefs.SetInt("SelectLevel", 3);
		Start(0, 0, 2048, 1536);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectMission"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectLevel"));
		Assert.Contains("Main Menu: plays heliCoper", output.ToString());
		Assert.Contains("Sound: loops backGround", output.ToString());
		// At 2048x1536 this rect spans x 90 to 520 and y 550 to 750, so the click at 290,650 in
		// the next test lands on it.
		Assert.Contains("button playStyle 90,550 430x200", output.ToString());
		// Reloads the menu with Music 1 after the output is cleared, so neither sound line can
		// appear.
		Start(1);
		Assert.DoesNotContain("heliCoper", output.ToString());
		Assert.DoesNotContain("backGround", output.ToString());
	}

	[Fact]
	public void PlayLoadsTheFirstPicker()
	{
		Start(0, 0, 2048, 1536);
		var shown = Run("click 290 650");
		Assert.Contains("Sound: plays buttonSound", shown);
		Assert.Contains("activity indicator on", shown);
		Assert.Contains("load M1", shown);
	}

	[Fact]
	public void MusicTogglesOffAndOn()
	{
		Start();
		var shown = Run("click 338 656");
		Assert.Contains("Main Menu: stops", shown);
		Assert.Contains("Sound: stops", shown);
		Assert.Contains("button musicOffStyle", shown);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		shown = Run("click 338 656");
		Assert.Contains("Sound: loops backGround", shown);
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
	}

	[Fact]
	public void FxTogglesAndSilencesButtons()
	{
		Start();
		Run("click 471 642");
		Assert.Equal(1, PlayerPrefs.GetInt("FX"));
		// The click at 145,425 opens the developer address, as the later test checks; with FX at 1
		// it plays no button sound.
		Assert.DoesNotContain("buttonSound", Run("click 145 425"));
		Assert.Contains("Sound: plays buttonSound", Run("click 471 642"));
		Assert.Equal(0, PlayerPrefs.GetInt("FX"));
	}

	[Fact]
	public void MoreGamesAndRateOpenTheirAddresses()
	{
		Start();
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", Run("click 145 425"));
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.examplestudio.game", Run("click 145 525"));
	}

	[Fact]
	public void EscapeQuits()
	{
		Start();
		Assert.False(Engine.quit);
		Run("key escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PickerPagesInMissionOrder()
	{
		Start();
		var shown = Run("click 145 325");
		Assert.Contains("label Dangers jungle enemies occupies", shown);
		Assert.DoesNotContain("button previous", shown);
		shown = Run("click 916 362");
		Assert.Contains("load M5", shown);
		Assert.Contains("label Water boat Mission", shown);
		Assert.Equal(2, PlayerPrefs.GetInt("Mission"));
		Assert.Contains("load M2", Run("click 916 362"));
		Assert.Contains("load M5", Run("click 92 362"));
		for(int page = 2; page < 8; page++)
			shown = Run("click 916 362");
		Assert.Contains("scene M8", shown);
		Assert.DoesNotContain("button next", shown);
	}

	[Fact]
	public void LockedMissionShowsItsLabelForTwoSeconds()
	{
		PlayerPrefs.SetInt("Level_1_5", 0);
		Start();
		Run("click 145 325");
		Run("click 916 362");
		Assert.Contains("label Clear Previous Mission!", Run("click 881 660"));
		Assert.Contains("label Clear Previous Mission!", Run("wait"));
		Assert.DoesNotContain("Clear Previous Mission!", Run("wait"));
	}

	[Fact]
	public void EachMissionOpensOnceThePreviousPagesMissionIsCleared()
	{
		// Pages run M1, M5, M2, M6, M3, M7, M4, M8, so entry k is the mission on the page before
		// the k-th next click.
		int[] previous = { 1, 5, 2, 6, 3, 7, 4 };
		foreach(var mission in previous)
			PlayerPrefs.SetInt("Level_" + mission + "_5", 0);
		Start();
		Run("click 145 325");
		foreach(var mission in previous)
		{
			Assert.Contains("button lockedTexture", Run("click 916 362"));
			PlayerPrefs.SetInt("Level_" + mission + "_5", 1);
			// A wait redraws the same page, so the unlock shows without paging again.
			Assert.Contains("button playLevel", Run("wait"));
		}
	}

	[Fact]
	public void PlayOnAnOpenMissionLoadsItsLevel()
	{
		PlayerPrefs.SetInt("Level_1_5", 1);
		Start();
		Run("click 145 325");
		Run("click 916 362");
		Assert.Contains("load L5", Run("click 521 660"));
		Assert.Equal(5, PlayerPrefs.GetInt("SelectMission"));
	}

	[Fact]
	public void BackLoadsTheMainMenu()
	{
		Start();
		Run("click 145 325");
		Assert.Contains("load mainmenu", Run("click 72 667"));
	}

	[Fact]
	public void SkyAndFogFollowTheSelectedMission()
	{
		var expected = new[] { "defaultSkybox off", "sunnySkybox off", "sunnySkybox off", "weatherSkybox off", "nightSkybox off",
			"eveningSkybox off", "defaultSkybox on", "defaultSkybox on", "withoutFog_Skybox off", "defaultSkybox off" };
		// Skips the helper and loads L1 directly, so the skybox comes only from the SelectMission
		// value set just before it.
		Host.Start(1024, 768);
		for(int mission = 0; mission <= 9; mission++)
		{
			PlayerPrefs.SetInt("SelectMission", mission);
			Engine.Load("L1");
			// Load only calls Awake; this frame runs Start and Update before the assertion reads
			// RenderSettings.
			Engine.Frame();
			Assert.Equal(expected[mission], RenderSettings.skybox.name + (RenderSettings.fog ? " on" : " off"));
		}
	}
}
