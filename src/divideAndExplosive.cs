/*
 * Controls a thrown item. At Start it picks a random material, applies it to the gift box only on
 * "love" objects, and enables the rotation script. An item that leaves view before being cut adds
 * a miss to GameController.missCount, capped at 3. divide, called by GameController on a slice,
 * removes the item's physics and rotation and sets a random spin and sideways drift, which Update
 * applies each frame while the item falls.
 */
using System;
using UnityEngine;

[Serializable]
public class divideAndExplosive : MonoBehaviour
{
	public individualRotate inr;

	public float a;

	public float vector;

	public int speed;

	public float fallSpeed;

	public Transform trans;

	public bool isDown;

	public Transform giftGameObject;

	public Material[] TexArray;

	public float currentmaterial;

	public GameObject giftBox;

	public bool cutted;

	public divideAndExplosive()
	{
		speed = 2;
	}

	public virtual void Start()
	{
		trans = transform;
		inr.enabled = true;
		// The int overload of Random.Range never returns TexArray.Length, so the later cast index
		// stays inside the array.
		currentmaterial = Random.Range(0, TexArray.Length);
		Material material = TexArray[(int)currentmaterial];
		if (gameObject.name.Contains("love"))
		{
			giftBox.GetComponent<Renderer>().material = material;
		}
		giftGameObject = giftBox.transform;
	}

	public virtual void OnBecameInvisible()
	{
		Destroy(gameObject);
		if (!isDown && GameController.missCount < 3)
		{
			GameController.missCount++;
		}
	}

	public virtual void divide()
	{
		cutted = true;
		Destroy(gameObject, 2f);
		Destroy(GetComponent<Rigidbody>());
		inr.enabled = false;
		isDown = true;
		float tilt = Random.Range(-0.5f, 0.5f);
		// Values in [0, 0.2] and [-0.2, -0.01] become 0.2, e.g. -0.15 becomes 0.2, so those spins
		// are never tiny.
		if (tilt >= 0f && tilt <= 0.2f)
		{
			tilt = 0.2f;
		}
		if (tilt >= -0.2f && tilt <= -0.01f)
		{
			tilt = 0.2f;
		}
		vector = Random.Range(-0.5f, 0.5f);
		if (vector >= 0f && vector <= 0.2f)
		{
			vector = 0.2f;
		}
		if (vector >= -0.2f && vector <= 0.01f)
		{
			vector = 0.2f;
		}
		a = tilt * speed;
	}

	public virtual void Update()
	{
		if (isDown)
		{
			inr.enabled = false;
			// fallSpeed drops by 0.25 every frame, so the fall speeds up with the frame count.
			fallSpeed -= 0.25f;
			trans.Translate(0f, fallSpeed * Time.deltaTime, 0f);
			trans.rotation = Quaternion.identity;
			giftGameObject.Translate(Vector3.right * vector);
			giftGameObject.Rotate(a, 0f, 0f);
		}
	}
}
