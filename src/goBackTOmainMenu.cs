/*
 * Draws a "Back" button in the bottom-right corner; pressing it, or holding Escape, loads the
 * scene named "Tittle".
 */
using System;
using UnityEngine;

[Serializable]
public class goBackTOmainMenu : MonoBehaviour
{
	public GUISkin skin;

	public virtual void OnGUI()
	{
		GUI.skin = skin;
		if (GUI.Button(new Rect(Screen.width - 140, Screen.height - 80, 140f, 60f), "Back"))
		{
			Application.LoadLevel("Tittle");
		}
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("Tittle");
		}
	}
}
