/*
 * Sizes this GUITexture's pixel inset to the screen width and height once, then removes this
 * component.
 */
using System;
using UnityEngine;

[Serializable]
public class setGuiTextureToFullScreen : MonoBehaviour
{
	public virtual void Start()
	{
		Rect pixelInset = GetComponent<GUITexture>().pixelInset;
		pixelInset.width = Screen.width;
		pixelInset.height = Screen.height;
		GetComponent<GUITexture>().pixelInset = pixelInset;
		Destroy(this);
	}
}
