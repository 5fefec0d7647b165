/*
 * Covers the scripts around the menu: the story text and cutscene timers that lead into it, panel
 * switching, saved settings, links, Android sharing, ads and quitting. Tests build components or
 * open scenes and step the engine. They then read panels, PlayerPrefs, the active scene and what
 * Application, Advertisement and AndroidJavaObject record.
 */
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StoryIsTypedOnFirstLaunchAndSkippedOnceClosed()
	{
		var story = Scenes.New<StorylineManager>("Story");
		story.storylineText = Scenes.New<Text>("StoryText");
		story.storylineStatements = "Go!";
		// Typing starts after about a second: the text is still null at 0.95 s, holds "G" at 1.02
		// s and is complete by 1.12 s.
		Run(0.95f, 0.01f);
		Assert.Null(story.storylineText.text);
		Run(0.07f, 0.01f);
		Assert.Equal("G", story.storylineText.text);
		Run(0.1f, 0.01f);
		Assert.Equal("Go!", story.storylineText.text);

		story.CloseStoryLine();
		// Once closed, a new story manager sends the player to the MainMenu scene after one step.
		Scenes.New<StorylineManager>("Story");
		Engine.Step(0.01f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	static CutsceneManager Cutscene()
	{
		GameObject Hidden(string name) { var panel = Scenes.Obj(name); panel.SetActive(false); return panel; }
		var cutscene = Scenes.New<CutsceneManager>("Cutscene");
		(cutscene.Loading, cutscene.level1, cutscene.level2, cutscene.level3, cutscene.level4) = (Hidden("Loading"), Hidden("1"), Hidden("2"), Hidden("3"), Hidden("4"));
		// Dialogue timers of 2 and 3 s fit the checks: Dial2 shows by 2.5 s and Dial3 by 5.5 s,
		// after 2 + 3 = 5.
		var dialogues = Scenes.New<CutSceneDialouges>("Dialogues");
		(dialogues.Dial1, dialogues.Dial2, dialogues.Dial3) = (Hidden("Dial1"), Hidden("Dial2"), Hidden("Dial3"));
		(dialogues.NextDialogueTime, dialogues.NextDialogueTime1) = (2, 3);
		return cutscene;
	}

	[Fact]
	public void CutscenePanelsAndDialoguesFollowTheirTimersThenTheMenuLoads()
	{
		var cutscene = Cutscene();
		var dialogues = Object.FindObjectOfType<CutSceneDialouges>();
		Run(1);
		Assert.True(cutscene.level1.activeSelf && dialogues.Dial1.activeSelf && !dialogues.Dial2.activeSelf);
		Run(1.5f);
		Assert.True(dialogues.Dial2.activeSelf && !dialogues.Dial3.activeSelf);
		Run(3);
		Assert.True(dialogues.Dial3.activeSelf);
		// The panels run level1 at 1 s, level2 by 12.5 s, level3 by 20.5 s while still in scene 0.
		// By 25.5 s they reach level4 with Loading, cutScene 1 and scene 1.
		Run(7);
		Assert.True(cutscene.level2.activeSelf && !cutscene.level1.activeSelf);
		Run(8);
		Assert.True(cutscene.level3.activeSelf && !cutscene.level2.activeSelf && !cutscene.Loading.activeSelf);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Run(5);
		Assert.True(cutscene.level4.activeSelf && cutscene.Loading.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("cutScene"));
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void WatchedCutsceneLoadsTheMenuAtOnce()
	{
		// A saved cutScene flag skips the timers: one step shows Loading and opens the menu scene.
		PlayerPrefs.SetInt("cutScene", 1);
		var cutscene = Cutscene();
		Engine.Step(0.1f);
		Assert.True(cutscene.Loading.activeSelf);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void MenuShowsOnePanelAtATimeAndLoadsTheMission()
	{
		Scenes.Open(1);
		// Panel() gives the index of the first active panel, or -1 when none is, as after
		// SetUiPanel(10).
		Assert.Equal(0, Panel());
		Gui.OnStart();
		Assert.Equal(1, Panel());
		Gui.OnSettings();
		Assert.Equal(9, Panel());
		Gui.OnLevelSelect(3);
		Assert.Equal((8, 3, "LEVEL 3: REACH THE GATE"), (Panel(), PlayerPrefs.GetInt("levelNo"), Gui.descriptionText.text));
		Object.FindObjectOfType<ScrollSnap>().NextScreen();
		Gui.OnGotoDescription();
		Assert.Equal((2, "1500", 1), (Panel(), Gui.levelRewardText.text, PlayerPrefs.GetInt("primarygun")));
		Gui.BackCycle(1);
		Assert.Equal(1, Panel());
		Assert.Single(Gui.uiPanels, p => p.activeSelf);
		Gui.SetSubUiGamePanel(1);
		Assert.True(Gui.subGamePanel[1].activeSelf && !Gui.subGamePanel[0].activeSelf);
		Gui.SetUiPanel(10);
		Assert.Equal(-1, Panel());

		// The mission load shows panel 3 first and opens the game scene, build index 2, one step
		// later.
		Gui.OnLoadMission();
		Assert.Equal(3, Panel());
		Engine.Step(0.02f);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void EscapeQuitsFromTheMenuOnlyOnTheFirstPanel()
	{
		Scenes.Open(1);
		Gui.OnStart();
		// Escape on panel 1 does not quit; only on panel 0 does it set quitCalled.
		Engine.Press(KeyCode.Escape);
		Engine.Step(0.02f);
		Assert.False(Application.quitCalled);
		Gui.SetUiPanel(0);
		Engine.Press(KeyCode.Escape);
		Engine.Step(0.02f);
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void SensitivityIsSavedClampedShownWithOneDecimalAndRestored()
	{
		Level(1);
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("touchsenstivity"));
		// The stored value is clamped to 0.1 through 0.5, but the label shows the slider value
		// with one decimal. For example, 0.8 saves 0.5, and 0 saves 0.1 but shows "0.0".
		Gui.touchSenstivity.value = 0.8f;
		Assert.Equal((0.5f, "0.8"), (PlayerPrefs.GetFloat("touchsenstivity"), Gui.SentivityText.text));
		Gui.touchSenstivity.value = 0f;
		Assert.Equal((0.1f, "0.0"), (PlayerPrefs.GetFloat("touchsenstivity"), Gui.SentivityText.text));
		PlayerPrefs.SetFloat("touchsenstivity", 0.9f);
		// On reload a saved 0.9 reaches the controls as 0.5 while the label still reads "0.9".
		Scenes.Open(2);
		Assert.Equal((0.5f, "0.9"), (ControlManager.instance.touchSenstivity, Gui.SentivityText.text));
	}

	[Fact]
	public void AutoShootFlagSpriteAndSavedValueFlipTogetherAndAreRestored()
	{
		Scenes.Open(1);
		Gui.AutoShootToggle();
		Assert.Equal((true, "On", 1), (Gui.isAutoShoot, Gui.autoShootButton.image.sprite.name, PlayerPrefs.GetInt("autoshoot")));
		Gui.AutoShootToggle();
		Assert.Equal((false, "Off", 0), (Gui.isAutoShoot, Gui.autoShootButton.image.sprite.name, PlayerPrefs.GetInt("autoshoot")));
		PlayerPrefs.SetInt("autoshoot", 1);
		Gui.CheckAutoShoot();
		Assert.Equal((true, "On"), (Gui.isAutoShoot, Gui.autoShootButton.image.sprite.name));
	}

	[Fact]
	public void LinksOpenTheirUrls()
	{
		Scenes.Open(1);
		Gui.RateUs();
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.openedURL);
		Gui.MoreApps();
		Assert.StartsWith("https://play.google.com/store/apps/developer?id=", Application.openedURL);
		Scenes.New<ShareAndRate>("Share").RateUs();
		Assert.StartsWith("market://details?id=", Application.openedURL);
	}

	[Fact]
	public void ShareStartsATextIntentThroughAChooser()
	{
		var share = Scenes.New<ShareAndRate>("Share");
		(share.subject, share.body) = ("Try this", "a link");
		share.OnAndroidTextSharingClick();
		// The intent goes out only after a step: one startActivity call on the current activity,
		// with a chooser built from the intent and the title "Share Via".
		Engine.Step(0.02f);
		var (method, args) = Assert.Single(AndroidJavaObject.statics["com.unity3d.player.UnityPlayer.currentActivity"].calls);
		var chooser = (AndroidJavaObject)args[0];
		Assert.Equal(("startActivity", "createChooser", "Share Via"), (method, chooser.className, chooser.args[1]));
		var intent = (AndroidJavaObject)chooser.args[0];
		Assert.Equal("android.content.Intent", intent.className);
		// The intent's calls are recorded in order: action, type, then the subject and body
		// extras.
		Assert.Equal(new[] { "setAction android.content.Intent.ACTION_SEND", "setType text/plain", "putExtra android.content.Intent.EXTRA_SUBJECT Try this", "putExtra android.content.Intent.EXTRA_TEXT a link" },
			intent.calls.Select(c => c.method + " " + string.Join(" ", c.args)));
	}

	[Fact]
	public void SkipButtonAndAdsWaitForAReadyAd()
	{
		var skip = Scenes.New<ButtonActive>("Ads");
		skip.SkippLevelButton = Scenes.Obj("Skip");
		Engine.Step(0.02f);
		AdManagerNew.Ads();
		AdManagerNew.VideoAds();
		// Without a ready ad nothing is shown and the skip button stays hidden; once ready, both
		// calls show their ads in order.
		Assert.False(skip.SkippLevelButton.activeSelf);
		Assert.Empty(Advertisement.shown);
		Advertisement.SetReadyForTest(true);
		Engine.Step(0.02f);
		AdManagerNew.Ads();
		AdManagerNew.VideoAds();
		Assert.True(skip.SkippLevelButton.activeSelf);
		Assert.Equal(new[] { "video", "rewardedVideo" }, Advertisement.shown);
	}

	[Fact]
	public void ExitEndsTheProcess()
	{
		// The test assembly is started again with "exit", so TestHost.Main calls OnExit. A
		// non-zero exit code and no "still running" line show that the process ended inside
		// OnExit.
		var run = Process.Start(new ProcessStartInfo("dotnet", $"\"{typeof(TestHost).Assembly.Location}\" exit") { RedirectStandardOutput = true });
		var output = run.StandardOutput.ReadToEnd();
		run.WaitForExit();
		Assert.NotEqual(0, run.ExitCode);
		Assert.DoesNotContain("still running", output);
	}
}
