using System;
using UnityEngine;

[Serializable]
public class setGuiTextureToFullScreen : MonoBehaviour
{
	public virtual void Start()
	{
		int width = Screen.width;
		Rect pixelInset = GetComponent<GUITexture>().pixelInset;
		pixelInset.width = width;
		GetComponent<GUITexture>().pixelInset = pixelInset;
		int height = Screen.height;
		Rect pixelInset2 = GetComponent<GUITexture>().pixelInset;
		pixelInset2.height = height;
		GetComponent<GUITexture>().pixelInset = pixelInset2;
		// Sizes once, then removes itself, so later screen resizes are not followed.
		Destroy(this);
	}
}
