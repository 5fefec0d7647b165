/*
 * Builds GotoObject goals that are their own root and have a MeshRenderer, and drives them with
 * the player collider's trigger messages while the engine steps. Bombs are checked for diffusing,
 * planting and detonation, and other goals for ending the level, the siren and boarding.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ObjectiveTests : GameTest
{
	static GotoObject Goal(GotoObject.myState type, Transform parent = null)
	{
		var goal = Scenes.New<GotoObject>(type.ToString(), parent);
		goal.myType = type;
		goal.rootObject = goal.gameObject;
		goal.gameObject.AddComponent<MeshRenderer>();
		return goal;
	}

	// A bomb under its site, beside the mine that blows it.
	static (GotoObject bomb, MineExplosion site, MineExplosion mine) Bomb(bool diffuse)
	{
		var site = Scenes.New<MineExplosion>("BombSite");
		var bomb = Goal(GotoObject.myState.BOMB, site.transform);
		bomb.isDiffuseBomb = diffuse;
		var mine = Scenes.New<MineExplosion>("MineRadiusCollider", site.transform);
		mine.gameObject.AddComponent<SphereCollider>();
		return (bomb, site, mine);
	}

	static Text BombText => Gui.bombDiffuseIndicator.transform.parent.Find("Text").GetComponent<Text>();

	static void Stay(GotoObject goal, float seconds)
	{
		// One OnTriggerStay message and one 0.1 s step per tenth of a second, so Stay(goal, 19)
		// sends 190.
		for (int i = 0; i < seconds * 10; i++) { goal.gameObject.SendMessage("OnTriggerStay", PlayerCollider); Engine.Step(0.1f); }
	}

	[Fact]
	public void GateAndJewelBoxEachEndAnObjective()
	{
		Level(1);
		LevelManager.instance.mileStones[2] = 2;
		var gate = Object.FindObjectOfType<GotoObject>();
		var renderer = gate.GetComponent<MeshRenderer>();
		// The gate hides its renderer and is destroyed at once, but the level keeps running on
		// panel 4; the jewel box ends it on panel 6.
		gate.gameObject.SendMessage("OnTriggerEnter", PlayerCollider);
		Assert.True(!renderer.enabled && gate == null);
		Assert.Equal(4, Panel());
		var box = Goal(GotoObject.myState.JEWELBOX);
		box.gameObject.SendMessage("OnTriggerEnter", PlayerCollider);
		Assert.False(box.gameObject.activeSelf);
		Assert.Equal(6, Panel());
	}

	[Fact]
	public void RadarSoundsTheSirenAndReleasesTheHunters()
	{
		Level(7);
		var extra = Scenes.New<ExtraLevelScenario>("Extra");
		extra.level_7_Enimies = Scenes.Obj("Level7Enemies");
		var enemy = Scenes.New<AI>("Enemy", extra.level_7_Enimies.transform);
		extra.level_7_Enimies.SetActive(false);
		var radar = Goal(GotoObject.myState.RADAR);
		var siren = radar.gameObject.AddComponent<AudioSource>();
		siren.enabled = false;
		var trigger = radar.gameObject.AddComponent<BoxCollider>();
		radar.gameObject.SendMessage("OnTriggerEnter", PlayerCollider);
		// Nothing happens by 2.9 s; by 3.1 s the siren plays, the radar trigger is off and the
		// level 7 enemies are active and hunting.
		Run(2.9f);
		Assert.False(siren.enabled || enemy.huntPlayer);
		Run(0.2f);
		Assert.True(siren.enabled && !trigger.enabled && extra.level_7_Enimies.activeSelf && enemy.huntPlayer);
	}

	[Fact]
	public void HelicopterMovesThePlayerIntoThePlaneBetweenTwoFades()
	{
		Level(1);
		var plane = Scenes.New<Animator>("Plane");
		plane.enabled = false;
		var seat = Scenes.Obj("Seat", plane.transform).transform;
		seat.position = new Vector3(5, 2, 9);
		var door = Goal(GotoObject.myState.HELICOPTERENTER);
		door.playerPositionInPlane = seat;
		door.gameObject.SendMessage("OnTriggerEnter", PlayerCollider);
		// The fade panel is on by 0.6 s while the player is unparented; by 5.1 s the player sits
		// at the seat under the plane, whose Animator runs.
		Run(0.6f);
		Assert.True(Gui.fadeInOutPanel.activeSelf && Player.transform.parent == null);
		Run(4.5f);
		Assert.True(Player.transform.parent == plane.transform && plane.enabled && Gui.fadeInOutPanel.activeSelf);
		Assert.Equal((5f, 2f, 9f), (Player.transform.position.x, Player.transform.position.y, Player.transform.position.z));
	}

	[Fact]
	public void StayingUntilTheTimerRunsOutDiffusesTheBomb()
	{
		Level(1);
		var (bomb, _, _) = Bomb(true);
		// 19 s of staying shows the success text; within 2 more seconds the bomb is destroyed and
		// panel 6 shows.
		Stay(bomb, 19);
		Assert.Equal(("Successful. Please Wait!", 4), (BombText.text, Panel()));
		Stay(bomb, 2);
		Assert.True(bomb == null);
		Assert.Equal(6, Panel());
	}

	[Fact]
	public void PlantedBombBlowsTheMineTwentySecondsLater()
	{
		Level(17);
		var extra = Scenes.New<ExtraLevelScenario>("Extra");
		extra.level_17_Enimies = Scenes.Obj("Level17Enemies");
		extra.level_17_Enimies.SetActive(false);
		var (bomb, _, mine) = Bomb(false);
		mine.explosionDamage = 30;
		mine.transform.position = new Vector3(0, 0, 15);
		LevelManager.instance.mileStones[2] = 2;
		// Stays in tenths of a second, at most 30 s, until the warning appears, then one more
		// second before leaving.
		for (int i = 0; i < 300 && BombText.text != "Move Away! Bomb will Blast in 20 Sec"; i++) Stay(bomb, 0.1f);
		Stay(bomb, 1);
		bomb.gameObject.SendMessage("OnTriggerExit", PlayerCollider);
		Assert.True(extra.level_17_Enimies.activeSelf);
		// Counted from the warning, the mine is intact at 19.8 s and has blown by 20.1 s. By then
		// the radius is 20, health is 100 - 30 = 70, and milestone 2 has dropped to 1.
		Run(18.8f);
		Assert.False(mine.detonated);
		Run(0.3f);
		Assert.Equal((20f, true, 70f, 4, 1), (mine.GetComponent<SphereCollider>().radius, mine.detonated, Player.hitPoints, Panel(), LevelManager.instance.mileStones[2]));
		// A further second changes neither health nor milestone, so the blast counts once.
		Run(1);
		Assert.Equal((70f, 1), (Player.hitPoints, LevelManager.instance.mileStones[2]));
	}

	[Fact]
	public void LeavingTheBombEarlyResetsItsTimerToTen()
	{
		Level(1);
		var (bomb, _, _) = Bomb(true);
		Stay(bomb, 5);
		Assert.True(Gui.bombDiffuseIndicator.transform.parent.gameObject.activeSelf);
		bomb.gameObject.SendMessage("OnTriggerExit", PlayerCollider);
		// Leaving after 5 s puts diffuseTime back to 10 and hides the indicator.
		Assert.Equal((10f, false), (bomb.diffuseTime, Gui.bombDiffuseIndicator.transform.parent.gameObject.activeSelf));
	}

	[Fact]
	public void DetonationWhileInsideKillsThePlayer()
	{
		Level(1);
		var (bomb, site, _) = Bomb(true);
		site.detonated = true;
		// One stay message at a detonated site takes health to 0; the failed panel follows within
		// 0.6 s.
		Stay(bomb, 0.1f);
		Assert.Equal(0f, Player.hitPoints);
		Run(0.6f);
		Assert.Equal(7, Panel());
	}
}
