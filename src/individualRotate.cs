/*
 * Makes an item pulse in size around its starting scale. Once canRotate is set, as rigidBodySphere
 * does, "Heart" objects spin at three times the random base spin per frame and "Beer" objects at
 * the base spin. Menu objects also turn 1.5 degrees per frame about y.
 */
using System;
using UnityEngine;

[Serializable]
public class individualRotate : MonoBehaviour
{
	private float spin;

	public float speed;

	public float scaleEffect;

	public float effectCounter;

	public Vector3 originalScale;

	public Transform trans;

	public bool canRotate;

	public bool Menu;

	public virtual void Start()
	{
		trans = transform;
		// Values in [0, 0.2] and [-0.2, -0.01] become 0.2 before scaling by speed, e.g. 0.1 with
		// speed 2 gives 0.4.
		spin = Random.Range(-1.5f, 1.5f);
		if (spin >= 0f && spin <= 0.2f)
		{
			spin = 0.2f;
		}
		if (spin >= -0.2f && spin <= -0.01f)
		{
			spin = 0.2f;
		}
		spin *= speed;
		float scaleVariation = Random.Range(0.1f, 0.3f);
		originalScale = trans.localScale;
	}

	public virtual void Update()
	{
		// Sine divided by 5 keeps the pulse within ±0.2 of the original scale on each axis.
		float pulse = Mathf.Sin(scaleEffect) / 5f;
		trans.localScale = originalScale + new Vector3(pulse, pulse, pulse);
		scaleEffect += effectCounter;
		if (gameObject.name.Contains("Heart") && canRotate)
		{
			trans.Rotate(spin * 3f, spin * 3f, spin * 3f);
		}
		if (gameObject.name.Contains("Beer") && canRotate)
		{
			trans.Rotate(spin, spin, spin);
		}
		if (Menu)
		{
			trans.Rotate(0f, 1.5f, 0f);
		}
	}

	/// <summary>
	/// Shapes named with "Heart" are destroyed once they leave the view.
	/// </summary>
	public virtual void OnBecameInvisible()
	{
		if (gameObject.name.Contains("Heart"))
		{
			Destroy(gameObject);
		}
	}
}
