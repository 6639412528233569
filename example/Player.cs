// The scripted player: the touchscreen and mouse of the host, for the start and the tests.
using System.Linq;
using UnityEngine;

public static class Player
{
	public static int sliced;

	/// <summary>Touches the screen over each world point in the next frame.</summary>
	public static void Touch(params Vector3[] points)
	{
		Input.touches = points.Select(p => new Touch { position = Scenes.controller.cam.WorldToScreenPoint(p) }).ToArray();
	}

	/// <summary>Clicks at a screen pixel, y up from the bottom, in the next frame.</summary>
	public static void Click(float x, float y)
	{
		Input.clicked = true;
		Input.mousePosition = new Vector3(x, y, 0f);
	}

	/// <summary>Clicks Back on the retry menu, or touches the start shape or a few visible love shapes.</summary>
	public static void Act()
	{
		if (Engine.Components<goBackTOmainMenu>().Count > 0)
		{
			Click(Screen.width - 100, 50f);
			return;
		}
		divideAndExplosive shape = Engine.Components<divideAndExplosive>().FirstOrDefault(d => d.tag == "cutble" && d.GetComponent<Renderer>().isVisible);
		if (shape != null && (shape.gameObject.name.Contains("Button") || sliced++ < 3))
		{
			Touch(shape.transform.position);
		}
	}
}
