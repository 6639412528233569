/*
 * Tests for self-contained scene scripts: each test builds one script with the components it needs
 * through Make, advances the simulated engine a fixed number of frames with Run, and then checks
 * transforms, materials, textures, console output or whether the object is still in the scene. The
 * expected numbers take 60 frames as one second and assume an 800 by 480 screen unless a test
 * changes the resolution.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The self-contained scripts, each on the engine stand-in.</summary>
public class ScriptTests : Frames
{
	[Fact]
	public void AnimGuiShowsEachTextureInTurnAndWraps()
	{
		AnimGui anim = Make<AnimGui>(typeof(GUITexture));
		anim.Textures = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
		anim.fps = 10;
		List<int> shown = new List<int>();
		// 60 frames make one second, so at 10 fps the animation steps ten times: indices
		// 0,1,2,0,1,2,0,1,2,0, giving nine changes and about six frames per step.
		for (int i = 0; i < 60; i++)
		{
			Run(1);
			shown.Add(System.Array.IndexOf(anim.Textures, anim.guiTexture.texture));
		}
		Assert.Equal(0, shown[0]);
		Assert.Equal(new[] { 1, 2, 0, 1, 2, 0, 1, 2, 0 }, shown.Where((t, i) => i > 0 && t != shown[i - 1]).Take(9));
		// Index 2 appears in three of the ten steps, 3 × 6 = 18 frames, and the range allows a
		// one-frame offset.
		Assert.InRange(shown.Count(t => t == 2), 17, 19);
	}

	[Fact]
	public void RenderOnOffShowsTheTextOnSomeFrames()
	{
		renderOnOff text = Make<renderOnOff>(typeof(GUIText));
		HashSet<string> seen = new HashSet<string>();
		for (int i = 0; i < 60; i++)
		{
			Run(1);
			seen.Add(text.GetComponent<GUIText>().text);
		}
		// Sorting makes the check independent of which text appeared first, so the text must be
		// seen both blank and shown during the 60 frames.
		Assert.Equal(new[] { "", "Slice to Begin" }, seen.OrderBy(s => s));
	}

	[Fact]
	public void FullScreenTextureTakesTheScreenSizeThenRemovesItself()
	{
		GameObject g = Make<setGuiTextureToFullScreen>(typeof(GUITexture)).gameObject;
		Run(1);
		Assert.Equal(800f, g.GetComponent<GUITexture>().pixelInset.width);
		Assert.Equal(480f, g.GetComponent<GUITexture>().pixelInset.height);
		Assert.Null(g.GetComponent<setGuiTextureToFullScreen>());
	}

	[Fact]
	public void BloomIsOffUpTo800PixelsWide()
	{
		disableBloom narrow = Make<disableBloom>(typeof(BloomAndLensFlares));
		narrow.bloom = narrow.GetComponent<BloomAndLensFlares>();
		// This frame has to run before the resolution changes, so the narrow script reads the
		// 800-pixel width.
		Run(1);
		Screen.SetResolution(801, 480, false);
		disableBloom wide = Make<disableBloom>(typeof(BloomAndLensFlares));
		wide.bloom = wide.GetComponent<BloomAndLensFlares>();
		Run(1);
		Assert.False(narrow.bloom.enabled);
		Assert.True(wide.bloom.enabled);
	}

	[Fact]
	public void SplashFadesOverSixSecondsAndIsGone()
	{
		splashTextureChange splash = Make<splashTextureChange>(typeof(Renderer));
		splash.textures = new Texture[] { new Texture2D(), new Texture2D() };
		Material material = splash.GetComponent<Renderer>().material;
		// 180 frames is three of the six seconds, so the tint alpha is expected to be halfway
		// down, at 0.5.
		Run(180);
		Assert.Contains(material.mainTexture, splash.textures);
		Assert.Equal(0.5f, material.GetColor("_TintColor").a, 2);
		// After 359 frames, just under six seconds, the alpha is close to zero.
		Run(179);
		Assert.InRange(material.GetColor("_TintColor").a, 0f, 0.01f);
		Run(3);
		Assert.False(InScene(splash.gameObject));
	}

	[Fact]
	public void ParticlesShrinkUntilTheScaleWouldBeZero()
	{
		particlesReducer reducer = Make<particlesReducer>();
		reducer.transform.localScale = new Vector3(2f, 2f, 2f);
		reducer.speed = 1f;
		// The expected shrink is about one unit of scale per second at speed 1, so scale 2 reaches
		// 1 here.
		Run(61);
		Assert.Equal(1f, reducer.transform.localScale.x, 2);
		Run(120);
		// The lower bound of float.Epsilon requires the scale to stop just above zero rather than
		// reach it.
		Assert.InRange(reducer.transform.localScale.x, float.Epsilon, 0.02f);
	}

	[Fact]
	public void MoveUpwardsRisesFadesShrinksAndGoes()
	{
		moveUpwards fast = Make<moveUpwards>(typeof(Renderer)), slow = Make<moveUpwards>(typeof(Renderer));
		fast.transform.localScale = new Vector3(10f, 10f, 1f);
		slow.speed = 0.01f;
		// Six frames is 0.1 second, and the expected position, alpha and scale follow from that
		// time at the default speed.
		Run(6);
		Assert.Equal(20f, fast.transform.position.y, 3);
		Assert.Equal(0.8f, fast.GetComponent<Renderer>().material.color.a, 3);
		Assert.NotEqual(Color.white, fast.GetComponent<Renderer>().material.color);
		Assert.Equal(9.4f, fast.transform.localScale.y, 3);
		Run(25);
		Assert.False(InScene(fast.gameObject));
		Assert.True(InScene(slow.gameObject));
		// With a speed of 0.01, the slow copy outlives the fast one but is still gone by frame 62.
		Run(31);
		Assert.False(InScene(slow.gameObject));
	}

	[Fact]
	public void SizeIncreaseGrowsToOneAndTurnsBack()
	{
		gameObjectSizeIncrease grow = Make<gameObjectSizeIncrease>();
		grow.scale = 0.01f;
		grow.speed = 6f;
		grow.transform.rotation = Quaternion.Euler(0f, 0f, 30f);
		Run(1);
		Assert.Equal(0.011f, grow.transform.localScale.x, 4);
		// One frame grows the scale from 0.01 to 0.011 and turns z from 30 to 25 degrees.
		Assert.Equal(25f, grow.transform.eulerAngles.z, 3);
		Run(60);
		// After 61 frames the scale must be exactly 1 and the rotation reset, not past the limit.
		Assert.Equal(1f, grow.transform.localScale.x);
		Assert.Equal(Quaternion.identity, grow.transform.rotation);
	}

	[Fact]
	public void RotateTurnsAxisTimesSpeedPerSecond()
	{
		rotateGameObject rotate = Make<rotateGameObject>();
		rotate.axis = new Vector3(0f, 1f, 0f);
		rotate.speed = 90;
		Run(60);
		Assert.Equal(90f, rotate.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void ShakeMovesThenReturnsAndIsRemoved()
	{
		shakeGameObjectPosition shake = Make<shakeGameObjectPosition>();
		shake.transform.position = new Vector3(1f, 2f, 3f);
		shake.timeOut = 0.5f;
		Run(5);
		Assert.NotEqual(new Vector3(1f, 2f, 3f), shake.transform.position);
		// The 0.5-second timeout is 30 frames, so after 35 frames the shake must be over, the
		// start position restored and the component removed.
		Run(30);
		Assert.Equal(new Vector3(1f, 2f, 3f), shake.transform.position);
		Assert.Null(shake.GetComponent<shakeGameObjectPosition>());
	}

	[Fact]
	public void RandomTextureIsOneOfTheArray()
	{
		randomTextureChanger changer = Make<randomTextureChanger>(typeof(Renderer));
		changer.TexArray = new Texture[] { new Texture2D(), new Texture2D() };
		Run(1);
		Assert.Contains(changer.GetComponent<Renderer>().material.mainTexture, changer.TexArray);
	}

	[Fact]
	public void SpheresGoAfterTheirTimer()
	{
		GameObject sphere = Make<SpheresScript>().gameObject;
		Run(30);
		Assert.True(InScene(sphere));
		Run(2);
		Assert.False(InScene(sphere));
	}

	[Fact]
	public void PreviewSwapsRainAndSnowOnEachClick()
	{
		PreviewScript preview = Make<PreviewScript>();
		preview.rainPrefab = new GameObject("rain");
		preview.snowPrefab = new GameObject("snow");
		Player.Click(1f, 1f);
		Run(2);
		// A tuple compares both active flags at once: the first click hides rain and shows snow,
		// and the second reverses it.
		Assert.Equal((false, true), (preview.rainPrefab.activeInHierarchy, preview.snowPrefab.activeInHierarchy));
		Player.Click(1f, 1f);
		Run(1);
		Assert.Equal((true, false), (preview.rainPrefab.activeInHierarchy, preview.snowPrefab.activeInHierarchy));
	}

	[Fact]
	public void SplashLegacySplashesParticlesOverMaxEnergyOnce()
	{
		SplashScript_Legacy script = Make<SplashScript_Legacy>(typeof(ParticleEmitter));
		script.splash = Engine.Prefab(new GameObject("drop")).transform;
		script.particleEmitter.maxEnergy = 1f;
		script.particleEmitter.particles = new[] { new Particle { position = new Vector3(1f, 2f, 3f), energy = 2f }, new Particle { energy = 0.5f } };
		Run(1);
		GameObject drop = Engine.objects.Single(g => g.name == "drop(Clone)");
		Assert.Equal(new Vector3(1f, 2f, 3f), drop.transform.position);
		// Only the particle whose energy 2 exceeds maxEnergy 1 spawns a splash at its position and
		// has its energy set to 0; the 0.5 particle is left alone.
		Assert.Equal(new[] { 0f, 0.5f }, script.particleEmitter.particles.Select(p => p.energy));
		Run(31);
		Assert.False(InScene(drop));
	}

	[Fact]
	public void ParticleHitPrintsEnergyAndSurfaceHits()
	{
		ParticleHit hit = Make<ParticleHit>(typeof(ParticleEmitter));
		hit.particleEmitter.maxEnergy = 1f;
		StringWriter output = new StringWriter();
		TextWriter console = System.Console.Out;
		System.Console.SetOut(output);
		// The first frame runs with no particles, so it prints nothing.
		Run(1);
		hit.particleEmitter.particles = new[] { new Particle { energy = 0.5f } };
		Run(1);
		hit.particleEmitter.particles = new[] { new Particle { energy = 2f } };
		Run(1);
		System.Console.SetOut(console);
		// Carriage returns are stripped so the comparison does not depend on the platform's line
		// endings.
		Assert.Equal("Particle1energy is0.5\nParticle1energy is2\nHit Surface.\n", output.ToString().Replace("\r", ""));
	}
}
