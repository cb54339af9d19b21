/*
 * Checks the splash sequence and the character showcase. In the showcase, arrow keys browse the
 * clips and keys 1 to 3 toggle the sword, the shield and the armour. Props appear with their
 * clips, and the tests also cover footsteps, the shield's lag, dragging and two moving objects.
 * Models and props are found by name and judged by whether their renderers are enabled and which
 * clips are playing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShowcaseTests : Game
{
	private static Animation Character => Find("adventurer").animation;

	private static Renderer Shown(string name) => Find(name).renderer;

	[Fact]
	public void SplashesFadeInHoldFadeOutAndWrapToTheFirst()
	{
		Play("splash", "wait 1.5");
		var (fade, splash) = (Find("Fade").guiTexture, Find("Splash").guiTexture);
		// The fade overlay is half opaque at 1.5 s, clear by 7.5 s and half opaque again at 9.5 s.
		Assert.Equal(0.5f, fade.color.a, 0.02f);
		Do("wait 6");
		Assert.Equal(0, fade.color.a);
		Do("wait 2");
		Assert.Equal(0.5f, fade.color.a, 0.05f);
		var seen = new List<string> { splash.texture.name };
		// Checked once a frame, this records each texture change until three changes are seen.
		// Because the fourth name is splash1, the sequence starts over after the third splash.
		WaitUntil(() =>
		{
			if (splash.texture.name != seen.Last())
				seen.Add(splash.texture.name);
			return seen.Count == 4;
		});
		Assert.Equal(new[] { "splash1", "splash2", "splash3", "splash1" }, seen);
	}

	[Fact]
	public void ArrowKeysBrowseTheClipsWithTheSwordVariantsWhileTheSwordShows()
	{
		Play("showcase", "wait 0.1");
		Assert.True(Character.IsPlaying("idleSword"));
		Do("key right", "wait 0.02");
		Assert.True(Character.IsPlaying("walkSword"));
		Assert.False(Character.IsPlaying("idleSword"));
		// Two steps left from walk reach pullLeverBack, the same clip that one step left from idle
		// reaches in the lever test.
		Do("key left", "key left", "wait 0.02");
		Assert.True(Character.IsPlaying("pullLeverBack"));
	}

	[Fact]
	public void Key1TogglesTheSwordAndItsClipsKey2TheShield()
	{
		Play("showcase", "key right", "key 1", "wait 0.02");
		Assert.False(Shown("sword").enabled);
		Assert.True(Character.IsPlaying("walk"));
		Assert.False(Character.IsPlaying("walkSword"));
		Do("key 2");
		Assert.False(Shown("shield").enabled);
		Do("key 2");
		Assert.True(Shown("shield").enabled);
	}

	[Fact]
	public void Key3SwapsToTheArmourWithBothModelsInStep()
	{
		Play("showcase", "key right", "wait 0.5", "key 3", "wait 0.3");
		Assert.True(Find("adventurerArmor").Find("adventureArmor").renderer.enabled);
		Assert.False(Find("adventurer").Find("adventurer").renderer.enabled);
		// After the swap both models must share the clip's normalized time, so the armour model
		// picks up the walk at the same point.
		Assert.Equal(Character["walkSword"].normalizedTime, Find("adventurerArmor").animation["walkSword"].normalizedTime);
	}

	[Fact]
	public void OpenChestShowsTheChestFollowingTheCharacterAndLetsKey1ShowTheSword()
	{
		Play("showcase", "key left", "key left", "key left", "wait 0.3");
		Assert.True(Character.IsPlaying("openChest"));
		Assert.True(Shown("treasureChest").enabled && Shown("lid").enabled);
		Assert.False(Shown("sword").enabled);
		Assert.Equal(Character["openChest"].normalizedTime, Find("treasureChest").animation["open"].normalizedTime, 0.03f);
		Do("key 1", "wait 0.1");
		Assert.True(Shown("sword").enabled);
	}

	[Fact]
	public void PullLeverStartsAtTheBeginningAndShowsTheLever()
	{
		Play("showcase", "wait 0.5", "key left");
		// After 0.5 s on idle, each lever clip starts below 0.05 normalized time, so switching
		// clips starts them from the beginning.
		Assert.True(Character["pullLeverBack"].normalizedTime < 0.05f);
		Do("key left");
		Assert.True(Character["pullLever"].normalizedTime < 0.05f);
		Assert.True(Shown("base").enabled && Shown("handle").enabled);
		Assert.True(Find("lever").animation.IsPlaying("leverPull"));
		Do("key 1", "wait 0.1");
		Assert.True(Shown("sword").enabled);
	}

	[Fact]
	public void WalkingPlaysFootstepsAtItsMarkersAndArmourNoiseOnlyWithThePlate()
	{
		Play("showcase", "key right");
		printed.Clear();
		Do("wait 2");
		// Two seconds of walking give four footsteps. The armour noise plays only after key 3
		// swaps in the plate model, and then it matches the four steps.
		Assert.Equal(4, printed.Count(l => l.StartsWith("sound footStep")));
		Assert.DoesNotContain("sound noise", printed);
		Do("key 3", "wait 2");
		Assert.Equal(4, printed.Count(l => l == "sound noise"));
	}

	private static float Lag => 90 - Find("strap").localRotation.eulerAngles.z;

	[Fact]
	public void TheShieldFollowsItsPoseWithALagThatBlockingShortens()
	{
		Play("showcase", "wait 0.1");
		var lag = Lag;
		Do("wait 0.02");
		// Each 0.02 s frame removes 0.02/0.5 of the remaining lag, so 10 degrees becomes 9.6.
		// During shieldBlock the divisor is 0.1, so 10 becomes 8.
		Assert.Equal(1 - 0.02f / 0.5f, Lag / lag, 0.001f);

		// Seventeen steps right from idle reach shieldBlock.
		for (var i = 0; i < 17; i++)
			Do("key right");

		Assert.True(Character.IsPlaying("shieldBlock"));
		Do("wait 0.02");
		lag = Lag;
		Do("wait 0.02");
		Assert.Equal(1 - 0.02f / 0.1f, Lag / lag, 0.001f);
	}

	[Fact]
	public void DraggingTurnsTheModelAgainstTheDrag()
	{
		Play("showcase", "drag 1 0.5");
		// A positive drag turns the model to 310 degrees, which is 50 degrees the negative way.
		Assert.Equal(310, Find("adventurer").rotation.eulerAngles.y, 0.01f);
	}

	[Fact]
	public void BonesKeepTheirStartPositionsAndScales()
	{
		Play("showcase", "wait 0.5");
		Assert.Equal(new Vector3(0, 1, 0), Find("hips").localPosition);
		Assert.Equal(new Vector3(1, 1, 1), Find("hips").localScale);
	}

	[Fact]
	public void MipmapSetsTheTextureBias()
	{
		Play("showcase", "wait 0.02");
		Assert.Equal(-0.5f, Find("adventurer").Find("adventurer").renderer.material.mainTexture.mipMapBias);
	}

	[Fact]
	public void ConstantMovementTravelsAlongItsDirectionWithoutItsRoll()
	{
		Play("showcase", "wait 1");
		var mover = Find("mover");
		// After 1 s the mover is at z 3 within 0.01 while its roll stays at 20 degrees, so the
		// roll does not change its path.
		Assert.True((mover.position - new Vector3(0, 3, 5 - 2)).magnitude < 0.01f);
		Assert.Equal(20, mover.localRotation.eulerAngles.z, 0.01f);
	}

	[Fact]
	public void CameraFliesForwardAtItsSpeed()
	{
		Play("showcase", "wait 1");
		Assert.True((Find("Main Camera").position - new Vector3(0, 1, -10 + 2)).magnitude < 0.01f);
	}
}
