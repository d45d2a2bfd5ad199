using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the trigger box round the standing pins: a pin that leaves the box has fallen, and is
/// reported to the ball's script by its number, pin0 to pin9.
/// </summary>
[System.Serializable]
public class fallTrigger : MonoBehaviour
{
	private ballScript		ballScriptObj;

	void Start()
	{
		ballScriptObj		= GameObject.Find("ball").GetComponent<ballScript>();
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "pinTag")	ballScriptObj.fallTriggerOnExit(int.Parse(other.name.Substring(3)));
	}
}
