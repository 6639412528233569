/*
 * Rotates the object about axis at speed degrees per second, scaled by the length of axis.
 */
using System;
using UnityEngine;

[Serializable]
public class rotateGameObject : MonoBehaviour
{
	public Vector3 axis;

	public int speed;

	public virtual void Update()
	{
		transform.Rotate(axis * speed * Time.deltaTime);
	}
}
