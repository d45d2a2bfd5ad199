/*
 * Writes display settings into mainMenu's static fields in Awake, which Unity runs before Start;
 * Start then caps the frame rate and loads the mainMenu scene.
 */
using System;
using UnityEngine;

[Serializable]
public class startup : MonoBehaviour
{
	public virtual void Awake()
	{
		mainMenu.SCREEN_WIDTH = 640;
		mainMenu.SCREEN_HEIGHT = 1100;
		mainMenu.retinaDisplay = true;
		mainMenu.resourcePrefix = "2x/";
		mainMenu.mul = 2;
	}

	public virtual void Start()
	{
		Application.targetFrameRate = 60;
		// Marking the music object lets it survive the scene load on the next line.
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("music"));
		Application.LoadLevel("mainMenu");
	}
}
