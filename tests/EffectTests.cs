/*
 * Tests the effect scripts on bare objects built in the test itself. The tests check how two
 * lights fade and are destroyed, how fire is shown, and how a skinned mesh follows its visibility.
 */
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	[Fact]
	public void LightsFadeFromTheirStartAndAreDestroyedAtZero()
	{
		var flash = Scenes.New<Light>("Flash");
		flash.gameObject.AddComponent<lightScript>();
		var glow = Scenes.New<Light>("Glow");
		glow.gameObject.AddComponent<lightScriptLong>();
		Engine.Step(0.02f);
		// After one 0.02 step the values are 7 - 0.3528 = 6.6472 and 5 - 0.09 = 4.91.
		Assert.Equal(7 - 49 * 0.36f * 0.02f, flash.intensity, 4);
		Assert.Equal(5 - 25 * 0.18f * 0.02f, glow.intensity, 4);
		Run(0.6f, 0.02f);
		// A destroyed object equals null, so these checks read destruction.
		Assert.True(flash == null && glow != null);
		Run(1.2f, 0.02f);
		Assert.True(glow == null);
	}

	[Fact]
	public void FireIsShown()
	{
		var fire = Scenes.New<FireEnable>("Fire");
		fire.fireParticals = Scenes.Obj("Flames");
		// The flames start inactive, so the assertion shows that EnableFire turned them on.
		fire.fireParticals.SetActive(false);
		fire.EnableFire();
		Assert.True(fire.fireParticals.activeSelf);
	}

	[Fact]
	public void SkinnedMeshIsHiddenWhileInvisible()
	{
		var mesh = Scenes.New<SkinnedMeshRenderer>("Soldier");
		mesh.gameObject.AddComponent<MeshOptimization>();
		Engine.Step(0.02f);
		// Visibility starts false and a message is sent only on a change, so it must turn true
		// before it can turn false.
		mesh.isVisible = true;
		mesh.isVisible = false;
		Assert.False(mesh.enabled);
		mesh.isVisible = true;
		Assert.True(mesh.enabled);
	}
}
