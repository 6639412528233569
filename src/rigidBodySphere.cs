/*
 * Launches the item with one push along its local up axis, with a force between forcemin and
 * forcemax.
 */
using System;
using UnityEngine;

[Serializable]
public class rigidBodySphere : MonoBehaviour
{
	private float force;

	public float forcemin;

	public float forcemax;

	public rigidBodySphere()
	{
		force = 3000f;
		forcemin = 3000f;
		forcemax = 3000f;
	}

	public virtual void Start()
	{
		force = Random.Range(forcemin, forcemax);
		gameObject.layer = 1;
		// A further ±0.5% spread, e.g. 3000 gives 2985 to 3015.
		force = Random.Range(force - force / 200f, force + force / 200f);
		Physics.IgnoreLayerCollision(1, 1);
		GetComponent<Rigidbody>().AddForce(transform.up * force);
		if (gameObject.name.Contains("bomb"))
		{
			// Bombs enable spinning on their "BeerBottle" child; other items enable it through
			// divideAndExplosive.inr.
			transform.Find("BeerBottle").GetComponent<individualRotate>().canRotate = true;
		}
		else
		{
			GetComponent<divideAndExplosive>().inr.canRotate = true;
		}
	}
}
