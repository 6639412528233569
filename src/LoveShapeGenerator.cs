/*
 * Spawns a random shape prefab under SlicedItemsParent every interval seconds, first tilting the
 * spawner to a random z angle between randommin and randommax so that each shape starts with a
 * different rotation. CoStart runs CoUpdate back to back forever, and each run waits before it
 * triggers genLoveShapes.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LoveShapeGenerator : MonoBehaviour
{
	public GameObject[] LoveShapes;

	public GameObject SlicedItemsParent;

	public float startTime;

	public float interval;

	public float randommin;

	public float randommax;

	private float tilt;

	public Quaternion originalRotation;

	public Transform thisTransform;

	public GameObject love;

	public virtual void Start()
	{
		StartCoroutine("CoStart");
	}

	public virtual IEnumerator CoStart()
	{
		for (;;)
		{
			yield return StartCoroutine(CoUpdate());
		}
	}

	public virtual IEnumerator CoUpdate()
	{
		yield return new WaitForSeconds(interval);
		Invoke("genLoveShapes", 0f);
		// thisTransform is first set here, after the first wait, and genLoveShapes reads it.
		thisTransform = transform;
		originalRotation = thisTransform.rotation;
	}

	public virtual void genLoveShapes()
	{
		// Spawning stops once three misses are counted.
		if (GameController.missCount >= 3)
		{
			return;
		}
		tilt = Random.Range(randommin, randommax);
		thisTransform.eulerAngles = new Vector3(thisTransform.eulerAngles.x, thisTransform.eulerAngles.y, tilt);
		love = Instantiate(LoveShapes[Random.Range(0, LoveShapes.Length)], transform.position, transform.rotation) as GameObject;
		love.transform.parent = SlicedItemsParent.transform;
		love.audio.Play();
		// Each shape is destroyed after 10 s unless something removes it first.
		Destroy(love, 10f);
	}
}
