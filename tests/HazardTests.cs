/*
 * Sends trigger and collision messages straight to hazard objects and steps the engine, then
 * checks timed results: poison damage that a safe area ends, and a missile shield beside a barrier
 * that a metal hit knocks down.
 */
using UnityEngine;
using Xunit;

public class HazardTests : GameTest
{
	[Fact]
	public void PoisonHurtsEveryFiveSecondsUntilTheSafeArea()
	{
		Level(1);
		var poison = Scenes.New<PoisionArea>("Poison");
		poison.gameObject.SendMessage("OnTriggerEnter", PlayerCollider);
		// Forty-nine 0.1 s steps keep health at 100, so the first 20-point tick falls between 4.9
		// and 5.1 s.
		Run(4.9f);
		Assert.Equal(100f, Player.hitPoints);
		Run(0.2f);
		Assert.Equal(80f, Player.hitPoints);
		// A second entry still costs just one tick in the next five seconds.
		poison.gameObject.SendMessage("OnTriggerEnter", PlayerCollider);
		Run(5);
		Assert.Equal(60f, Player.hitPoints);
		Scenes.New<SafeArea>("Safe").gameObject.SendMessage("OnTriggerEnter", PlayerCollider);
		Run(10);
		Assert.Equal(60f, Player.hitPoints);
	}

	[Fact]
	public void MissileIsDestroyedAndBarrierFallsAfterAMetalHit()
	{
		var shield = Scenes.New<DestroyMissile>("Shield");
		shield.Explosion = Scenes.Obj("Explosion");
		shield.Explosion.SetActive(false);
		var missile = Scenes.New<BoxCollider>("Missile");
		missile.tag = "missile";
		var barrier = Scenes.New<Rigidbody>("Barrier");
		barrier.useGravity = false;
		barrier.gameObject.AddComponent<barriersBlast>();
		Engine.Step(0.1f);
		shield.gameObject.SendMessage("OnTriggerEnter", missile);
		barrier.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Shell") { tag = "Metal" } });
		Assert.True(missile == null && shield.Explosion.activeSelf);
		// Gravity and a positive x push start between 1.9 and 2.1 s after the hit.
		Run(1.9f);
		Assert.False(barrier.useGravity);
		Run(0.2f);
		Assert.True(barrier.useGravity && barrier.force.x > 0);
		Run(1.7f);
		Assert.True(shield.Explosion != null);
		Run(0.3f);
		Assert.False(shield.Explosion && shield.Explosion.activeSelf);
		missile = Scenes.New<BoxCollider>("Missile");
		missile.tag = "missile";
		shield.gameObject.SendMessage("OnTriggerEnter", missile);
		Assert.True(missile == null && shield.Explosion && shield.Explosion.activeSelf);
	}
}
