/*
 * Grows the object from a 0.01 start scale up to 1, while turning its rotation toward identity by
 * at most 5 degrees per frame.
 */
using System;
using UnityEngine;

[Serializable]
public class gameObjectSizeIncrease : MonoBehaviour
{
	public float scale;

	public float speed;

	public virtual void Start()
	{
		transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
	}

	public virtual void Update()
	{
		// Growth is proportional to the current scale, so it speeds up; a scale field of 0 never
		// grows.
		scale += speed * Time.deltaTime * scale;
		if (scale > 1f)
		{
			scale = 1f;
		}
		transform.localScale = new Vector3(scale, scale, scale);
		transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.identity, 5f);
	}
}
