/*
 * Gives this renderer's material one texture, picked at random from TexArray when the object
 * starts.
 */
using System;
using UnityEngine;

[Serializable]
public class randomTextureChanger : MonoBehaviour
{
	public Texture[] TexArray;

	public virtual void Start()
	{
		GetComponent<Renderer>().material.mainTexture = TexArray[Random.Range(0, TexArray.Length)];
	}
}
