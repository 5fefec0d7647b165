/*
 * Loads levels the way the menu does and drives GuiManager, the player and the controls directly.
 * Each test then checks the active panel, saved PlayerPrefs values and Time.timeScale as the
 * engine steps. Panel 4 is the in-level panel, 6 the cleared panel and 7 the failed panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void FinishingTheHighestUnlockedLevelUnlocksOneMore()
	{
		Level(1);
		Assert.True(Gui.levelBtns[0].interactable && !Gui.levelBtns[1].interactable);
		// While playing level 1, the first finish unlocks the second button. The second call adds
		// nothing because level 1 is no longer the highest unlocked, so unlockedlevel stays 1.
		Gui.UnlockNext();
		Assert.True(Gui.levelBtns[1].interactable && !Gui.levelBtns[2].interactable);
		Gui.UnlockNext();
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedlevel"));
		// The reward unlock opens the third button even though level 1 is not the highest
		// unlocked.
		Gui.UnlockNextForReward();
		Assert.True(Gui.levelBtns[2].interactable);
	}

	[Fact]
	public void PauseStopsTimeSoThePopupWaits()
	{
		Level(2);
		Gui.OnPopUp();
		Assert.Equal("LEVEL 2: ENEMIES AHEAD", Gui.PopUpText.text);
		Gui.OnPause();
		Assert.Equal((5, "LEVEL 2: REACH THE GATE", 0f), (Panel(), Gui.descriptionTextOnPause.text, Time.timeScale));
		// Twenty seconds pass with timeScale at 0, so the popup stays up; after resuming it closes
		// between 9.5 and 10.5 s.
		Run(20);
		Assert.True(Gui.PopUpWindow.activeSelf);
		Gui.OnResume();
		Assert.Equal((4, 1f), (Panel(), Time.timeScale));
		Run(9.5f);
		Assert.True(Gui.PopUpWindow.activeSelf);
		Run(1);
		Assert.False(Gui.PopUpWindow.activeSelf);
	}

	[Fact]
	public void EnteringTheWeaponAreaCompletesTheLevel()
	{
		Level(1);
		Scenes.New<WeaponArea>("WeaponArea").gameObject.SendMessage("OnTriggerEnter", PlayerCollider);
		Assert.Equal((6, "LEVEL 1 CLEARED", 1100, 0f), (Panel(), Gui.levelCompleteMotivatingText.text, PlayerPrefs.GetInt("cash"), Time.timeScale));
		Assert.Equal((1, false), (PlayerPrefs.GetInt("unlockedlevel"), LevelManager.instance.isLevelStart));
	}

	[Fact]
	public void PlayerAtZeroHitPointsFailsTheLevelHalfASecondLater()
	{
		Level(1);
		Player.ApplyDamage(60, null, false);
		// 60 damage from 100 leaves 40, shown as text and as a 0.4 fill of the health bar.
		Assert.Equal(("40", 0.4f), (Gui.healthText.text, Gui.playerHealthIndicator.fillAmount));
		Player.ApplyDamage(60, null, false);
		// The second hit reaches zero; the failed panel replaces panel 4 between 0.4 and 0.6 s
		// later.
		Run(0.4f);
		Assert.Equal(4, Panel());
		Run(0.2f);
		Assert.Equal((7, 0f, false, false), (Panel(), Time.timeScale, LevelManager.instance.isLevelStart, Gui.audioLis.enabled));
	}

	[Fact]
	public void BlastShowsItselfAndFailsFiveSecondsLater()
	{
		Level(1);
		var blast = Scenes.New<BlastArea>("BlastArea");
		(blast.Blast, blast.blastCam) = (Scenes.Obj("Blast"), Scenes.Obj("BlastCam"));
		Engine.Step(0.1f);
		Assert.False(blast.Blast.activeSelf);
		// The blast stays hidden until BlastPress, then the level fails between 4.9 and 5.1 s
		// after it.
		blast.BlastPress();
		Assert.True(blast.Blast.activeSelf && blast.blastCam.activeSelf);
		Run(4.9f);
		Assert.Equal(4, Panel());
		Run(0.2f);
		Assert.Equal(7, Panel());
	}

	[Fact]
	public void RestartShowsAnAdAndReopensTheLevelListOnce()
	{
		Level(1);
		Gui.OnFailed();
		Advertisement.SetReadyForTest(true);
		// With an ad ready, restarting shows panel 3 and a "video" ad, and puts timeScale back to
		// 1.
		Gui.OnRestart();
		Assert.Equal((3, 1f, "video"), (Panel(), Time.timeScale, Advertisement.shown[0]));
		Engine.Step(0.02f);
		Engine.Step(0.02f);
		// Two steps later the menu scene is open on panel 1 with setlevel reset to 0, so the next
		// menu visit opens on panel 0.
		Assert.Equal((1, 1, 0), (SceneManager.GetActiveScene().buildIndex, Panel(), PlayerPrefs.GetInt("setlevel")));
		Gui.OnMenu();
		Engine.Step(0.02f);
		Engine.Step(0.02f);
		Assert.Equal(0, Panel());
	}

	[Fact]
	public void ControlsSetTheInputFlags()
	{
		Level(1);
		var input = Player.GetComponent<InputControl>();
		var controls = ControlManager.instance;
		Assert.True(input.toggleCameraHold && input.toggleCameraDown);
		// Pressing C clears both camera toggles, which start set; F sets fireHold only while held.
		Engine.Press(KeyCode.C);
		Engine.Step(0.02f);
		Assert.True(!input.toggleCameraHold && !input.toggleCameraDown && !input.fireHold);
		Engine.Press(KeyCode.F);
		Engine.Step(0.02f);
		Assert.True(input.fireHold && !input.toggleCameraHold);
		Engine.Release(KeyCode.F);
		Engine.Step(0.02f);
		Assert.False(input.fireHold);
		controls.Run();
		controls.JumpDown();
		Assert.True(input.sprintHold && input.jumpHold && input.jumpPress);
		controls.Run();
		controls.JumpUp();
		Assert.False(input.sprintHold || input.jumpHold || input.jumpPress);
	}

	[Fact]
	public void GrenadeIsThrownOnlyWhileOneIsSaved()
	{
		Level(1);
		var input = Player.GetComponent<InputControl>();
		// With no saved grenade the throw does nothing; with one it holds the throw and spends it.
		ControlManager.instance.GernadeThrowDown();
		Assert.False(input.grenadeHold);
		PlayerPrefs.SetInt("gernade", 1);
		ControlManager.instance.GernadeThrowDown();
		Assert.Equal((true, 0), (input.grenadeHold, PlayerPrefs.GetInt("gernade")));
		ControlManager.instance.GernadeThrowUp();
		ControlManager.instance.GernadeThrowDown();
		Assert.False(input.grenadeHold);
	}

	[Fact]
	public void PointerFollowsItsTargetWithinTheOffsetsAndDiesWithIt()
	{
		Level(1);
		var prefab = Scenes.New<Image>("Pointer");
		var auto = prefab.gameObject.AddComponent<AutoTarget>();
		(auto.arrowPointer, auto.SquarePointer, auto.offsetValues) = (new Sprite { name = "Arrow" }, new Sprite { name = "Square" }, new Vector2(40, 30));
		Engine.Prefab(prefab.gameObject);
		var target = Scenes.New<MeshRenderer>("Enemy");
		target.transform.position = new Vector3(0, 0, 10);
		target.isVisible = true;
		var show = target.gameObject.AddComponent<ShowAutoTargetPointer>();
		(show.targetPointerObj, show.isOffset) = (prefab, true);
		Engine.Step(0.02f);
		Engine.Step(0.02f);
		var pointer = Gui.uiPanels[4].transform.parent.Find("Pointer(Clone)").GetComponent<Image>();
		// A visible target at the screen centre, (640, 360), gets the square sprite, so the screen
		// is 1280 by 720.
		Assert.Equal((640f, 360f, "Square"), (pointer.transform.position.x, pointer.transform.position.y, pointer.sprite.name));
		target.transform.position = new Vector3(100, 100, 10);
		Engine.Step(0.02f);
		// Off screen the arrow is clamped inside the offsets: 1280 - 40 = 1240 and 720 - 30 = 690.
		// It has x scale -1 on the right side and 1 on the left side, where x = 40.
		Assert.Equal((1240f, 690f, "Arrow", -1f), (pointer.transform.position.x, pointer.transform.position.y, pointer.sprite.name, pointer.rectTransform.localScale.x));
		target.transform.position = new Vector3(-100, 0, 10);
		Engine.Step(0.02f);
		Assert.Equal((40f, "Arrow", 1f), (pointer.transform.position.x, pointer.sprite.name, pointer.rectTransform.localScale.x));
		Object.Destroy(target.gameObject);
		Engine.Step(0.02f);
		// Destroying the target removes its pointer clone but leaves the prefab.
		Assert.True(pointer == null && prefab != null);
	}
}
