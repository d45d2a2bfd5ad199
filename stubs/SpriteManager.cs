// Stand-in for the sprite-batching script that the game used (neither Unity's nor the game's):
// it keeps each sprite's object and draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class SpriteManager : MonoBehaviour
{
	internal readonly List<GameObject> sprites = new List<GameObject>();

	public void AddSprite(GameObject client, float width, float height, int left, int bottom, int pixelWidth, int pixelHeight, bool billboarded)
	{
		sprites.Add(client);
	}
}
