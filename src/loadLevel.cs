/*
 * Once its divideAndExplosive reports a cut, it loads levelName 0.5 s later, checking every 0.1 s
 * and loading only once. A levelName of "pause" loads nothing and sets Time.timeScale to 1 on each
 * check instead.
 */
using System;
using UnityEngine;

[Serializable]
public class loadLevel : MonoBehaviour
{
	public string levelName;

	public divideAndExplosive divideScript;

	private float timer;

	private bool timerSet;

	public bool justOnce;

	public loadLevel()
	{
		levelName = "hardLove";
	}

	public virtual void Start()
	{
		if (divideScript == null)
		{
			divideScript = gameObject.GetComponent<divideAndExplosive>();
		}
		InvokeRepeating("Updates", 0.1f, 0.1f);
	}

	public virtual void Updates()
	{
		if (divideScript.cutted && !justOnce)
		{
			if (levelName == "pause")
			{
				Time.timeScale = 1f;
				return;
			}
			if (!timerSet)
			{
				// The deadline is fixed at the first check after the cut, e.g. a cut seen at 3.2 s
				// loads at or after 3.7 s.
				timer = Time.time + 0.5f;
				timerSet = true;
			}
			if (timer <= Time.time)
			{
				Application.LoadLevel(levelName);
				justOnce = true;
			}
		}
	}

	public virtual void Update()
	{
	}
}
