/*
 * Gives the splash a random texture and fades the alpha of its _TintColor from 1 to 0 over 6 s, at
 * which point the object is destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class splashTextureChange : MonoBehaviour
{
	public Texture[] textures;

	public Color color;

	public float i;

	public splashTextureChange()
	{
		i = 1f;
	}

	public virtual void Start()
	{
		Destroy(gameObject, 6f);
		GetComponent<Renderer>().material.mainTexture = textures[Random.Range(0, textures.Length)];
		color = GetComponent<Renderer>().material.GetColor("_TintColor");
	}

	public virtual void Update()
	{
		// Starting at 1 and subtracting deltaTime/6 each frame, the alpha reaches 0 after 6 s.
		i -= Time.deltaTime / 6f;
		color.a = i;
		GetComponent<Renderer>().material.SetColor("_TintColor", color);
	}
}
