/*
 * Starts from the object's x scale, turns the object by a random z angle, then shrinks it
 * uniformly by speed per second.
 */
using System;
using UnityEngine;

[Serializable]
public class particlesReducer : MonoBehaviour
{
	public float scale;

	public float speed;

	public virtual void Start()
	{
		scale = transform.localScale.x;
		float angle = Random.Range(Random.Range(0, 360), Random.Range(0, 360));
		transform.Rotate(0f, 0f, angle);
	}

	public virtual void Update()
	{
		// Scale is only applied while positive, so the object keeps its last positive size rather
		// than inverting.
		if (scale > 0f)
		{
			transform.localScale = new Vector3(scale, scale, scale);
		}
		scale -= speed * Time.deltaTime;
	}
}
