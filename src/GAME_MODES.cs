using System;
using UnityEngine;

/// <summary>
/// The kinds of game: players taking turns, or one player against the computer.
/// </summary>
[Serializable]
public enum GAME_MODES
{
	NORMAL,
	VS_CPU,
}
