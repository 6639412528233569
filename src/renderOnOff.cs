/*
 * Flickers "Slice to Begin": each frame the text shows when a 0–9 roll is 6 or more, about 40% of
 * frames.
 */
using System;
using UnityEngine;

[Serializable]
public class renderOnOff : MonoBehaviour
{
	public float on;

	public virtual void Update()
	{
		if (Random.Range(0, 10) > 5)
		{
			GetComponent<GUIText>().text = "Slice to Begin";
		}
		else
		{
			GetComponent<GUIText>().text = string.Empty;
		}
	}
}
