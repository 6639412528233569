/*
 * Each left mouse click swaps between the rain and snow objects, keeping the two flags opposite.
 */
using System;
using UnityEngine;

[Serializable]
public class PreviewScript : MonoBehaviour
{
	public GameObject rainPrefab;

	public GameObject snowPrefab;

	public bool rainActive;

	public bool snowActive;

	/// <summary>
	/// Rain counts as active at construction, so the first click switches to snow.
	/// </summary>
	public PreviewScript()
	{
		rainActive = true;
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (rainActive)
			{
				rainActive = false;
				rainPrefab.SetActive(false);
				snowActive = true;
				snowPrefab.SetActive(true);
			}
			else
			{
				snowActive = false;
				snowPrefab.SetActive(false);
				rainActive = true;
				rainPrefab.SetActive(true);
			}
		}
	}
}
