/*
 * Turns the bloom effect off on screens 800 pixels wide or narrower, and on for wider ones.
 */
using System;
using UnityEngine;

[Serializable]
public class disableBloom : MonoBehaviour
{
	public BloomAndLensFlares bloom;

	public virtual void Start()
	{
		if (Screen.width <= 800)
		{
			bloom.enabled = false;
		}
		else
		{
			bloom.enabled = true;
		}
	}
}
