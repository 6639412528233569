/*
 * Loads the example scenes and runs them frame by frame through Engine.Step, checking what the
 * game code does after a slice, a miss, three misses, a bomb, the pause and retry menus, the
 * spawner, the touch pointers, the start shape and the shapes' animation. Each test first calls
 * Play. Play loads a scene, runs one frame so every behaviour's Start has run, and keeps the
 * GameController that Scenes built. The test then sets input through Player or Input and runs more
 * frames. Time.time is never reset between tests, so tests that time something measure from a
 * value they saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The round, through the example's scenes as the start builds them.</summary>
public class GameTests : Frames
{
	GameController game;

	/// <summary>
	/// Counts active retry-menu components. The count becomes nonzero once the menu prefab is
	/// instantiated into the scene.
	/// </summary>
	int Menus => Engine.Components<goBackTOmainMenu>().Count;

	void Play(string level)
	{
		Engine.Load(level);
		Run(1);
		game = Scenes.controller;
	}

	static GameObject Spawn(int shape, float x, float y)
	{
		// Copies the generator's prefab (0 is love, 1 is bomb) to the given point. The clone's
		// Start and its first visibility check only happen in the next Step.
		return (GameObject)Object.Instantiate(Engine.Components<LoveShapeGenerator>()[0].LoveShapes[shape], new Vector3(x, y, 0f), Quaternion.identity);
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.01f, $"{actual} is not {expected}");
	}

	[Fact]
	public void SlicingALoveShapeScoresOnce()
	{
		Play("hardLove");
		GameObject love = Spawn(0, 0f, 0f);
		Run(1);
		// Two touches on the same shape in one frame still raise the score by only one.
		Player.Touch(love.transform.position, love.transform.position);
		Run(1);
		Assert.Equal("1", game.score.text);
		Assert.Equal("Finish", love.tag);
		Assert.Equal(1, Named("splash" + love.GetComponent<divideAndExplosive>().currentmaterial + "(Clone)"));
		Assert.Equal(1, Named("particle(Clone)"));
		Assert.Single(game.audioSource, s => s.audio.isPlaying);
		game.scoreMultiplayer = 3;
		game.scoreCounter = 9;
		Player.Touch(Spawn(0, 0f, 0f).transform.position);
		Run(1);
		// The expected text implies that a slice adds scoreMultiplayer: 9 + 3 = 12.
		Assert.Equal("12 (x3)", game.score.text);
		// Sixty frames is one second at time scale 1.
		Run(60);
		Assert.False(InScene(love));
	}

	[Fact]
	public void OnlyAnUncutShapeLeavingTheViewIsAMiss()
	{
		Play("hardLove");
		GameObject missed = Spawn(0, 0f, 0f), cut = Spawn(0, 10f, 0f);
		Run(1);
		cut.GetComponent<divideAndExplosive>().divide();
		// At y -100 both shapes are below the view, which ends at y -40, so both get
		// OnBecameInvisible on the next Step. Only the uncut one may count as a miss.
		cut.transform.position = missed.transform.position = new Vector3(0f, -100f, 0f);
		Run(2);
		Assert.Equal(1, GameController.missCount);
		Assert.Same(game.missTex[1], game.missDisplayerObject.GetComponent<GUITexture>().texture);
		Assert.NotNull(game.missDisplayerObject.GetComponent<shakeGameObjectPosition>());
		Assert.True(game.audioMiss.isPlaying);
	}

	[Fact]
	public void ThreeMissesEndTheRound()
	{
		Play("hardLove");
		game.scoreMultiplayer = 3;
		game.scoreCounter = 5;
		GameController.missCount = 3;
		Run(2);
		Assert.True(game.RateUs.activeInHierarchy);
		Assert.False(game.SlicedItemsParent.activeInHierarchy || game.SlowMotionGO.activeInHierarchy || game.DifficultIndicator.activeInHierarchy);
		// Frames resets gravity in its constructor, so this value does not leak into the next
		// test.
		Assert.Equal(-8000f, Physics.gravity.y);
		Assert.Equal(("5", ""), (game.score.text, game.scoreStatic.text));
		Run(90);
		Assert.Equal(1, Menus);
		Assert.Equal(0, Named("love(Clone)") + Named("bomb(Clone)"));
	}

	[Fact]
	public void ABombEndsTheRoundTwoSecondsLater()
	{
		Play("hardLove");
		game.score.text = "4";
		GameObject bomb = Spawn(1, 0f, 0f);
		Run(1);
		Vector3 camera = game.cam.transform.position;
		Player.Touch(bomb.transform.position);
		Run(2);
		Assert.False(InScene(bomb));
		Assert.Equal(1, Named("splash5(Clone)"));
		Assert.NotEqual(camera, game.cam.transform.position);
		Assert.Equal("4", PlayerPrefs.GetString("hardLove"));
		// Together with the run below, this brackets the retry menu's appearance to between 58 and
		// 64 frames after the touch.
		Run(56);
		Assert.Equal(0, Menus);
		Run(6);
		Assert.Equal(1, Menus);
		Assert.Equal(camera, game.cam.transform.position);
	}

	[Fact]
	public void PauseOrEscapeOpensTheMenuButLeavesAMenuScene()
	{
		Play("hardLove");
		// The click lands at pixel (762, 38) with y measured up from the bottom. GUI.Button flips
		// y, so the button rectangle sees the point at (762, 442).
		Player.Click(Screen.width - 38, 38f);
		Run(2);
		Assert.Equal(1, Menus);
		Play("hardLove");
		Input.keys.Add(KeyCode.Escape);
		Run(2);
		Assert.Equal(1, Menus);
		// Menu is not in the scene list, so Load leaves an empty scene with that name. Common then
		// adds a camera and controller to it.
		Engine.Load("Menu");
		Scenes.Common();
		Run(1);
		Input.keys.Add(KeyCode.Escape);
		Run(1);
		Assert.Equal("Tittle", Application.loadedLevelName);
	}

	[Fact]
	public void TheSpawnerLaunchesATiltedShapeEachInterval()
	{
		Play("hardLove");
		LoveShapeGenerator spawner = Engine.Components<LoveShapeGenerator>()[0];
		spawner.randommin = 10f;
		spawner.randommax = 20f;
		// Leaving only the bomb prefab makes every spawn a bomb, so clones can be counted by name.
		spawner.LoveShapes = new[] { spawner.LoveShapes[1] };
		Run(34);
		GameObject first = Engine.objects.Single(g => g.name == "bomb(Clone)");
		float launched = Time.time;
		Assert.Same(game.SlicedItemsParent.transform, first.transform.parent);
		Assert.InRange(first.transform.eulerAngles.z, 10f, 20f);
		Assert.True(first.GetComponent<Rigidbody>().velocity.x < 0f && first.GetComponent<Rigidbody>().velocity.y > 50f);
		Run(30);
		Assert.Equal(2, Named("bomb(Clone)"));
		while (InScene(first))
		{
			Run(1);
		}
		// This checks that the first clone is removed about ten seconds after it appeared.
		Assert.InRange(Time.time - launched, 9.85f, 10.05f);
	}

	[Fact]
	public void TheFirstTwoTouchesMoveThePointers()
	{
		Play("hardLove");
		Spawn(0, -10f, 5f);
		Spawn(0, 10f, -5f);
		Player.Touch(new Vector3(-10f, 5f, 0f), new Vector3(10f, -5f, 0f));
		Run(1);
		Near(new Vector3(-10f, 5f, -78.8f), game.pointers[0].position);
		Near(new Vector3(10f, -5f, -78.8f), game.pointers[1].position);
	}

	[Fact]
	public void SlicingTheStartShapeLoadsTheRoundHalfASecondLater()
	{
		Play("Tittle");
		// The start shape sits at the origin. WorldToScreenPoint turns that into the screen
		// centre, (400, 240).
		Player.Touch(new Vector3());
		Run(1);
		float cut = Time.time;
		while (Application.loadedLevelName == "Tittle" && Time.time < cut + 2f)
		{
			Run(1);
		}
		Assert.Equal("hardLove", Application.loadedLevelName);
		Assert.InRange(Time.time - cut, 0.5f, 0.75f);
		Play("Tittle");
		Engine.Components<loadLevel>()[0].levelName = "pause";
		Player.Touch(new Vector3());
		Run(1);
		// A disabled controller gets no messages from Engine.Step. The change of timeScale from
		// 0.5 back to 1 therefore has to come from the other behaviours.
		game.enabled = false;
		Time.timeScale = 0.5f;
		Run(60);
		Assert.Equal((1f, "Tittle"), (Time.timeScale, Application.loadedLevelName));
	}

	[Fact]
	public void BackOrEscapeOnTheRetryMenuLoadsTheStartScreen()
	{
		Play("hardLove");
		Object.Instantiate(game.retryMenuObject);
		// This is the same point Player.Act clicks for Back, 100 pixels in from the right edge and
		// 50 up.
		Player.Click(Screen.width - 100, 50f);
		Run(1);
		Assert.Equal("Tittle", Application.loadedLevelName);
		Play("hardLove");
		Object.Instantiate(game.retryMenuObject);
		Input.keys.Add(KeyCode.Escape);
		Run(1);
		Assert.Equal("Tittle", Application.loadedLevelName);
	}

	[Fact]
	public void ShapesPulseAndSpinUntilDivided()
	{
		Play("Tittle");
		Run(1);
		Assert.Equal(3f, Engine.Components<divideAndExplosive>()[0].inr.transform.eulerAngles.y);
		Play("hardLove");
		divideAndExplosive love = Spawn(0, 0f, 0f).GetComponent<divideAndExplosive>();
		Transform gift = love.transform.Find("giftBox"), bottle = Spawn(1, 5f, 0f).transform.Find("BeerBottle");
		// A bare individualRotate named Heart. Its Renderer gives it the visibility events that
		// remove it below.
		GameObject heart = Make<individualRotate>(typeof(Renderer)).gameObject;
		heart.name = "Heart";
		Run(3);
		Vector3 pulse = gift.localScale;
		Run(1);
		Assert.NotEqual(pulse, gift.localScale);
		Assert.NotEqual(Quaternion.identity, bottle.rotation);
		Assert.True(InScene(heart));
		heart.transform.position = new Vector3(0f, -100f, 0f);
		Run(1);
		Assert.False(InScene(heart));
		// After divide, the giftBox's scale must stop changing from one frame to the next.
		love.divide();
		pulse = gift.localScale;
		Run(1);
		Assert.Equal(pulse, gift.localScale);
	}
}
