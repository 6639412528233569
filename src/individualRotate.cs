using System;
using UnityEngine;

[Serializable]
public class individualRotate : MonoBehaviour
{
	private float a;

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
		a = Random.Range(-1.5f, 1.5f);
		// Values between -0.2 and 0.2 become 0.2 before scaling, e.g. 0.1 with speed 3 gives 0.6.
		if (a >= 0f && a <= 0.2f)
		{
			a = 0.2f;
		}
		if (a >= -0.2f && a <= -0.01f)
		{
			a = 0.2f;
		}
		a *= speed;
		float scaleVariation = Random.Range(0.1f, 0.3f);
		originalScale = trans.localScale;
	}

	public virtual void Update()
	{
		// Scale pulses by up to 0.2 around originalScale; effectCounter sets the pulse rate per
		// frame.
		float pulse = Mathf.Sin(scaleEffect) / 5f;
		trans.localScale = originalScale + new Vector3(pulse, pulse, pulse);
		scaleEffect += effectCounter;
		if (gameObject.name.Contains("Heart") && canRotate)
		{
			trans.Rotate(a * 3f, a * 3f, a * 3f);
		}
		if (gameObject.name.Contains("Beer") && canRotate)
		{
			trans.Rotate(a, a, a);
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
