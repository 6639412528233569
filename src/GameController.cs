/*
 * Runs one round of the slicing game. Each frame it applies the stored time scale and turns the
 * static miss count into a miss graphic with a shake and a sound. It also raycasts up to two
 * touches, both to move pointer objects and to slice what they hit. Three misses, a bomb hit,
 * Escape outside the menu scene, or the on-screen pause button all enter the same paused state:
 * the play objects are hidden and retryMenu is invoked, and isPause keeps that from running twice.
 * Slicing a "cutble" item adds the score multiplier, starts its split through divideAndExplosive
 * and plays a sound from a rotating pool.
 */
using System;
using UnityEngine;

[Serializable]
public class GameController : MonoBehaviour
{
	public Transform[] pointers;

	public bool isMenuLevel;

	public Camera cam;

	public float buttonPressedTime;

	public float timeScale;

	public TrailRenderer trail;

	public bool isPause;

	public GameObject SlicedItemsParent;

	public GameObject SlowMotionGO;

	public GameObject RateUs;

	public GameObject DifficultIndicator;

	public int lastMissCount;

	public Texture[] missTex;

	public GameObject missDisplayerObject;

	public AudioSource audioMiss;

	public AudioClip audioShoot;

	public int audioSourceNumber;

	public GameObject[] audioSource;

	public int scoreCounter;

	public int scoreMultiplayer;

	public GameObject[] splashEffect;

	public GameObject splashParticle;

	public GUIText score;

	public GUIText scoreStatic;

	public GameObject displayText;

	/// <summary>
	/// Static, so divideAndExplosive and LoveShapeGenerator read and change it without a reference;
	/// Start puts it back to 0.
	/// </summary>
	[NonSerialized]
	public static int missCount;

	public GameObject retryMenuObject;

	public GUISkin skin;

	public Texture pauseTexure;

	/// <summary>
	/// Time runs at double speed and each slice scores 1, unless the inspector sets other values.
	/// </summary>
	public GameController()
	{
		timeScale = 2f;
		scoreMultiplayer = 1;
	}

	public virtual void Start()
	{
		// The whole gravity vector is copied, changed and written back because only its y part
		// should change.
		Vector3 gravity = Physics.gravity;
		gravity.y = -30.41f;
		Physics.gravity = gravity;
		// Any scene whose name contains "Menu" sets isMenuLevel, which only Slice reads; OnGUI
		// checks the name itself.
		if (Application.loadedLevelName.Contains("Menu"))
		{
			isMenuLevel = true;
		}
		missCount = 0;
	}

	public virtual void Update()
	{
		// Time.timeScale follows this field every frame, overriding any value set elsewhere in
		// between.
		Time.timeScale = timeScale;
		// Reacts once per change, e.g. with missCount 2 and lastMissCount 1 it shows missTex[2],
		// adds a 0.3 s shake of amount 2 and plays the miss sound; the bound keeps the index at 3
		// or below.
		if (lastMissCount != missCount && missCount < 4)
		{
			missDisplayerObject.GetComponent<GUITexture>().texture = missTex[missCount];
			lastMissCount = missCount;
			shakeGameObjectPosition shake = missDisplayerObject.AddComponent<shakeGameObjectPosition>();
			shake.timeOut = 0.3f;
			shake.shakeAmount = 2f;
			audioMiss.Play();
		}
		// Three misses end the round; gravity of -8000 pulls everything still in flight down fast,
		// and retryMenu is invoked with no delay.
		if (missCount >= 3 && !isPause)
		{
			isPause = true;
			RateUs.SetActive(true);
			SlicedItemsParent.SetActive(false);
			SlowMotionGO.SetActive(false);
			DifficultIndicator.SetActive(false);
			pauseTexure = null;
			Vector3 gravity = Physics.gravity;
			gravity.y = -8000f;
			Physics.gravity = gravity;
			Invoke("retryMenu", 0f);
		}
		if (Input.touchCount > 0)
		{
			// Only the first two touches are used; each moves its pointer to the raycast hit,
			// slices there, then pins the pointer at z -78.8.
			for (int touchIndex = 0; touchIndex < Input.touchCount; touchIndex++)
			{
				if (touchIndex == 0)
				{
					pointers[0].position = MousePoint(Input.touches[0].position);
					Slice(Input.touches[0].position);
					Vector3 position = pointers[0].position;
					position.z = -78.8f;
					pointers[0].position = position;
				}
				else if (touchIndex == 1)
				{
					pointers[1].position = MousePoint(Input.touches[1].position);
					Slice(Input.touches[1].position);
					Vector3 position = pointers[1].position;
					position.z = -78.8f;
					pointers[1].position = position;
				}
			}
		}
		if (Input.GetKey(KeyCode.Escape) && !isPause)
		{
			// Escape in the scene named exactly "Menu" loads scene index 0; in any other scene it
			// pauses the same way as the pause button.
			if (Application.loadedLevelName == "Menu")
			{
				Application.LoadLevel(0);
			}
			else
			{
				RateUs.SetActive(true);
				SlicedItemsParent.SetActive(false);
				SlowMotionGO.SetActive(false);
				DifficultIndicator.SetActive(false);
				pauseTexure = null;
				Invoke("retryMenu", 0f);
				isPause = true;
			}
		}
	}

	/// <summary>
	/// When the ray hits nothing within 1500 units, the RaycastHit stays default, so the returned
	/// point is the zero vector.
	/// </summary>
	public virtual Vector3 MousePoint(Vector3 mousePos)
	{
		Ray ray = cam.ScreenPointToRay(mousePos);
		RaycastHit hit;
		Physics.Raycast(ray, out hit, 1500f);
		Debug.DrawRay(ray.origin, ray.direction * 10f, Color.yellow);
		return hit.point;
	}

	/// <summary>
	/// result is never assigned, so every call returns the zero vector; callers depend on its side
	/// effects.
	/// </summary>
	public virtual Vector3 Slice(Vector3 mousePos)
	{
		Vector3 result = default(Vector3);
		Ray ray = cam.ScreenPointToRay(mousePos);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 1500f))
		{
			// Retagging at once means a touch that stays on the item in later frames does not
			// slice or score it again.
			if (hit.collider.tag == "cutble")
			{
				hit.collider.tag = "Finish";
				string name = hit.collider.gameObject.name;
				GameObject splash = null;
				GameObject particle = null;
				float materialIndex = 0f;
				if (name.Contains("love"))
				{
					// The splash prefab is chosen by the material index that the item picked in
					// its own Start.
					materialIndex = hit.collider.gameObject.GetComponent<divideAndExplosive>().currentmaterial;
					splash = Instantiate(splashEffect[(int)materialIndex], hit.point, Quaternion.identity) as GameObject;
					particle = Instantiate(splashParticle, hit.point, Quaternion.identity) as GameObject;
				}
				else if (name.Contains("bomb"))
				{
					// A bomb ends the round: splashEffect[5] plays, the camera shakes with default
					// settings, the score text is saved under the scene name, and retryMenu runs 2
					// s later; it returns before any scoring.
					Destroy(hit.collider.gameObject);
					if (!isPause)
					{
						RateUs.SetActive(true);
						SlicedItemsParent.SetActive(false);
						SlowMotionGO.SetActive(false);
						DifficultIndicator.SetActive(false);
						pauseTexure = null;
						splash = Instantiate(splashEffect[5], hit.point, Quaternion.identity) as GameObject;
						Vector3 gravity = Physics.gravity;
						gravity.y = -8000f;
						Physics.gravity = gravity;
						cam.gameObject.AddComponent<shakeGameObjectPosition>();
						PlayerPrefs.SetString(Application.loadedLevelName, score.text);
						Invoke("retryMenu", 2f);
						isPause = true;
					}
					return result;
				}
				if (!isPause)
				{
					// With scoreMultiplayer 3 and scoreCounter 10, the score becomes 13 and shows
					// "13 (x3)".
					scoreCounter += scoreMultiplayer;
					if (scoreMultiplayer > 1)
					{
						score.text = scoreCounter + " (x" + scoreMultiplayer + ")";
					}
					else
					{
						score.text = scoreCounter.ToString();
					}
				}
				divideAndExplosive divider = hit.collider.gameObject.GetComponent<divideAndExplosive>();
				// Only the collider is removed after 1 s; divide schedules the whole object for
				// removal after 2 s.
				Destroy(hit.collider, 1f);
				divider.divide();
				audio.clip = audioShoot;
				// Starting from 0 the index runs 1, 2, 0, 1 …, so three audioSource entries take
				// turns and overlapping slice sounds can play.
				if (audioSourceNumber <= 1)
				{
					audioSourceNumber++;
				}
				else
				{
					audioSourceNumber = 0;
				}
				audioSource[audioSourceNumber].audio.Play();
				// Outside the menu scene, and for items not named "Button", the splash is pushed
				// 100 units along its local z.
				if (!isMenuLevel && !name.Contains("Button"))
				{
					float angle = Random.Range(Random.Range(0, 360), Random.Range(0, 360));
					if (splash != null)
					{
						splash.transform.Translate(0f, 0f, 100f);
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Shows the retry menu and writes the plain score without its multiplier, clearing scoreStatic
	/// and stopping the camera's audio.
	/// </summary>
	public virtual void retryMenu()
	{
		Instantiate(retryMenuObject);
		scoreStatic.text = string.Empty;
		score.text = scoreCounter.ToString();
		cam.audio.Stop();
	}

	public virtual void OnGUI()
	{
		GUI.skin = skin;
		GUI.backgroundColor = new Color(0f, 0f, 0f, 0f);
		// GUI.Button is evaluated before the isPause check, so the bottom-right 64 px button is
		// still drawn while paused, with the null texture set on pause.
		if (!Application.loadedLevelName.Contains("Menu") && GUI.Button(new Rect(Screen.width - 70, Screen.height - 70, 64f, 64f), pauseTexure) && !isPause)
		{
			RateUs.SetActive(true);
			SlicedItemsParent.SetActive(false);
			SlowMotionGO.SetActive(false);
			DifficultIndicator.SetActive(false);
			pauseTexure = null;
			Invoke("retryMenu", 0f);
			isPause = true;
		}
	}
}
