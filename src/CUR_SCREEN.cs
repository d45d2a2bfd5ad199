/*
 * Enumerates the menu screens as named values, marked serializable for Unity.
 */
using System;
using UnityEngine;

[Serializable]
public enum CUR_SCREEN
{
	MAIN_MENU,
	SETTINGS,
	MODE_SELECET,
	ENTER_NAME,
	ABOUT,
	STATS,
	HIGHSCORES,
}
