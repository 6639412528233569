/*
 * Destroys its object after timer seconds and turns off collisions between layers 20 and 1 for the
 * whole physics setup.
 */
using System;
using UnityEngine;

[Serializable]
public class SpheresScript : MonoBehaviour
{
	public float timer;

	public SpheresScript()
	{
		timer = 0.5f;
	}

	public virtual void Start()
	{
		Destroy(gameObject, timer);
		Physics.IgnoreLayerCollision(20, 1, true);
	}

	public virtual void Update()
	{
	}
}
