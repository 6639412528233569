/*
 * Jitters the object each frame by random offsets up to shakeAmount on each axis. After timeOut
 * seconds it restores the position saved at Start and removes itself. Settings must be made before
 * Start schedules the timeout, as GameController does right after AddComponent.
 */
using System;
using UnityEngine;

[Serializable]
public class shakeGameObjectPosition : MonoBehaviour
{
	public bool isShake;

	public Vector3 originalPosition;

	public float shakeAmount;

	public float timeOut;

	public shakeGameObjectPosition()
	{
		isShake = true;
		shakeAmount = 0.4f;
		timeOut = 2f;
	}

	public virtual void Start()
	{
		originalPosition = transform.position;
		// Saving the position here and restoring it in destroyGameObject cancels all the jitter
		// drift.
		Invoke("destroyGameObject", timeOut);
	}

	public virtual void destroyGameObject()
	{
		isShake = false;
		transform.position = originalPosition;
		Destroy(this);
	}

	public virtual void Update()
	{
		if (isShake)
		{
			transform.Translate(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount));
		}
	}
}
