/*
 * Makes a short floating effect: the object gets a random colour and z tilt, then rises, fades and
 * shrinks each frame. It is destroyed when its alpha reaches 0 or after 1 s, whichever comes
 * first.
 */
using System;
using UnityEngine;

[Serializable]
public class moveUpwards : MonoBehaviour
{
	public float speed;

	public moveUpwards()
	{
		speed = 0.1f;
	}

	public virtual void Start()
	{
		Destroy(gameObject, 1f);
		GetComponent<Renderer>().material.color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
		transform.Rotate(0f, 0f, Random.Range(0, 10));
	}

	public virtual void Update()
	{
		transform.Translate(Vector3.up * speed * Time.deltaTime * 1000f * 2f);
		Color color = GetComponent<Renderer>().material.color;
		// Fading and shrinking are per frame, not per second; with speed 0.1 the alpha falls from
		// 1 to 0 in about 30 frames.
		color.a -= speed / 3f;
		GetComponent<Renderer>().material.color = color;
		Vector3 localScale = transform.localScale;
		localScale.x -= speed;
		localScale.y -= speed;
		transform.localScale = localScale;
		if (color.a <= 0f)
		{
			Destroy(gameObject);
		}
	}
}
