using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene at time scale 1, with the example's list of scenes.</summary>
public abstract class Frames
{
	protected Frames()
	{
		Scenes.Register();
		Engine.Load("test");
		Time.timeScale = 1f;
		Physics.gravity = new Vector3(0f, -9.81f, 0f);
	}

	protected static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Engine.Step();
		}
	}

	protected static T Make<T>(params System.Type[] others) where T : Component
	{
		GameObject g = new GameObject(typeof(T).Name);
		foreach (System.Type t in others)
		{
			g.AddComponent(t);
		}
		return g.AddComponent<T>();
	}

	protected static bool InScene(GameObject g) => Engine.objects.Contains(g);

	protected static int Named(string name) => Engine.objects.Count(g => g.name == name);
}
