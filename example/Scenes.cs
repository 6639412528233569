// The host's part (the engine's scene files are not written): its list of scenes, built in code
// with blank placeholder art, 1x1 textures and empty clips that the stand-in keeps as plain objects.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>The GameController of the scene last built.</summary>
	public static GameController controller;

	/// <summary>
	/// The list is cleared first, so calling Register again, as every test's setup does, leaves
	/// exactly two entries. Tittle is index 0, which is what LoadLevel(0) in Program starts on.
	/// </summary>
	public static void Register()
	{
		Engine.levels.Clear();
		Engine.levels.Add(("Tittle", Tittle));
		Engine.levels.Add(("hardLove", HardLove));
		Screen.SetResolution(800, 480, false);
	}

	/// <summary>
	/// The object joins Engine.objects as soon as it is constructed. Anything meant as a prefab
	/// must therefore go through Engine.Prefab afterwards.
	/// </summary>
	static GameObject Make(string name, float x, float y, params System.Type[] components)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0f);
		foreach (System.Type t in components)
		{
			g.AddComponent(t);
		}
		return g;
	}

	/// <summary>
	/// Gives count distinct new objects. For example, Blank&lt;Texture2D&gt;(4) yields four
	/// separate textures that tests can tell apart with Assert.Same.
	/// </summary>
	static T[] Blank<T>(int count) where T : new()
	{
		return Enumerable.Range(0, count).Select(i => new T()).ToArray();
	}

	/// <summary>Both scenes: the camera, and a GameController with every field that it reads wired.</summary>
	public static GameController Common()
	{
		GameObject camera = Make("Main Camera", 0f, 0f, typeof(Camera), typeof(AudioSource), typeof(BloomAndLensFlares), typeof(disableBloom));
		// The camera sits at z -100 and looks along +z, so shapes at z 0 are in front of it. With
		// orthographicSize 40 on a 480-pixel-high screen, one world unit is 6 pixels (480 / 80),
		// and the view spans y -40 to 40.
		camera.transform.position = new Vector3(0f, 0f, -100f);
		camera.GetComponent<Camera>().orthographicSize = 40f;
		camera.GetComponent<disableBloom>().bloom = camera.GetComponent<BloomAndLensFlares>();
		controller = Make("GameController", 0f, 0f, typeof(AudioSource), typeof(GameController)).GetComponent<GameController>();
		controller.cam = camera.GetComponent<Camera>();
		controller.pointers = new[] { new GameObject("pointer").transform, new GameObject("pointer").transform };
		controller.score = Make("score", 0f, 0f, typeof(GUIText)).GetComponent<GUIText>();
		controller.scoreStatic = Make("scoreStatic", 0f, 0f, typeof(GUIText)).GetComponent<GUIText>();
		controller.scoreStatic.text = "Score";
		controller.missDisplayerObject = Make("missDisplayer", 0f, 0f, typeof(GUITexture));
		controller.missTex = Blank<Texture2D>(4);
		controller.audioMiss = Make("audioMiss", 0f, 0f, typeof(AudioSource)).GetComponent<AudioSource>();
		controller.audioShoot = new AudioClip();
		controller.audioSource = Enumerable.Range(0, 3).Select(i => Make("slice", 0f, 0f, typeof(AudioSource))).ToArray();
		// Builds six splash prefabs, splash0 to splash5, kept out of the scene. The bomb test
		// expects splash5 to be the one cloned.
		controller.splashEffect = Enumerable.Range(0, 6).Select(i => Engine.Prefab(Make("splash" + i, 0f, 0f, typeof(Renderer), typeof(splashTextureChange)))).ToArray();
		foreach (GameObject splash in controller.splashEffect)
		{
			splash.GetComponent<splashTextureChange>().textures = Blank<Texture2D>(1);
		}
		controller.splashParticle = Engine.Prefab(Make("particle", 0f, 0f, typeof(particlesReducer)));
		controller.splashParticle.GetComponent<particlesReducer>().speed = 1f;
		controller.RateUs = new GameObject("RateUs");
		controller.RateUs.SetActive(false);
		controller.SlicedItemsParent = new GameObject("SlicedItems");
		controller.SlowMotionGO = new GameObject("SlowMotion");
		controller.DifficultIndicator = new GameObject("DifficultIndicator");
		// This is a prefab, so no goBackTOmainMenu is active until something instantiates it.
		// Player.Act and Program detect the retry menu by counting those components.
		controller.retryMenuObject = Engine.Prefab(Make("retryMenu", 0f, 0f, typeof(goBackTOmainMenu)));
		controller.pauseTexure = new Texture2D();
		controller.skin = new GUISkin();
		return controller;
	}

	/// <summary>A shape to slice, with a giftBox child whose individualRotate is the shape's inr.</summary>
	static GameObject Shape(string name, params System.Type[] components)
	{
		GameObject shape = Make(name, 0f, 0f, components);
		// Player.Act only touches objects carrying this tag.
		shape.tag = "cutble";
		// Physics.Raycast here treats a collider as a box the size of its scale. A touch within 2
		// units of the centre in x and y therefore hits this shape.
		shape.transform.localScale = new Vector3(4f, 4f, 4f);
		GameObject giftBox = Make("giftBox", 0f, 0f, typeof(Renderer), typeof(individualRotate));
		// Both objects are at the origin when they are joined. From then on, moving the shape
		// shifts the giftBox by the same step.
		giftBox.transform.parent = shape.transform;
		giftBox.GetComponent<individualRotate>().effectCounter = 0.1f;
		// The divider is added last so that its giftBox and inr fields can point at the child that
		// was just built.
		divideAndExplosive divider = shape.AddComponent<divideAndExplosive>();
		divider.TexArray = Blank<Material>(3);
		divider.giftBox = giftBox;
		divider.inr = giftBox.GetComponent<individualRotate>();
		return shape;
	}

	static void Tittle()
	{
		Common();
		Make("Slice to Begin", 0f, 0f, typeof(GUIText), typeof(renderOnOff));
		AnimGui background = Make("background", 0f, 0f, typeof(GUITexture), typeof(setGuiTextureToFullScreen), typeof(AnimGui)).GetComponent<AnimGui>();
		background.Textures = Blank<Texture2D>(4);
		background.fps = 12;
		GameObject start = Shape("startButton", typeof(Collider), typeof(Renderer));
		start.GetComponent<divideAndExplosive>().inr.Menu = true;
		// The loader is handed the start shape's divider, which is how slicing that shape leads on
		// to the next level.
		Make("loader", 0f, 0f, typeof(loadLevel)).GetComponent<loadLevel>().divideScript = start.GetComponent<divideAndExplosive>();
	}

	static void HardLove()
	{
		Common();
		// At y -45 the generator sits 5 units below the bottom edge of the view, which is at -40.
		LoveShapeGenerator generator = Make("generator", 0f, -45f, typeof(LoveShapeGenerator)).GetComponent<LoveShapeGenerator>();
		generator.SlicedItemsParent = controller.SlicedItemsParent;
		generator.interval = 1f;
		generator.randommin = -10f;
		generator.randommax = 10f;
		// The Rigidbody puts the love shape under the gravity step in Engine.Step. The Renderer
		// gives it visibility events.
		GameObject love = Shape("love", typeof(Collider), typeof(Renderer), typeof(Rigidbody), typeof(AudioSource), typeof(rigidBodySphere));
		// The bomb is built without Shape, so it has no giftBox and no divideAndExplosive. It
		// copies the love shape's scale of 4 by hand.
		GameObject bomb = Make("bomb", 0f, 0f, typeof(Collider), typeof(Renderer), typeof(Rigidbody), typeof(AudioSource), typeof(rigidBodySphere));
		bomb.tag = "cutble";
		bomb.transform.localScale = love.transform.localScale;
		individualRotate bottle = Make("BeerBottle", 0f, 0f, typeof(individualRotate)).GetComponent<individualRotate>();
		bottle.transform.parent = bomb.transform;
		bottle.speed = 1f;
		// Both objects and their children are taken out of the scene. Index 0 is love and index 1
		// is bomb, and the tests' Spawn relies on that order.
		generator.LoveShapes = new[] { Engine.Prefab(love), Engine.Prefab(bomb) };
	}
}
