using System.Collections;
using System.Collections.Generic;
using Prime31.GoKitLite;
using UnityEngine;
using UnityEngine.UI;

public class MenuAnimations : MonoBehaviour 
{
	public Button[] extraButtons;
	Vector3[] extraButtonPos;

	void Start () {
		extraButtonPos = new Vector3[extraButtons.Length];
		for(int i =0; i<extraButtons.Length; i++)
		{
			// Snapshots of where each button stands, for the pop to return to.
			extraButtonPos[i] = extraButtons[i].transform.position;
		}
	}

	public void PopExtraButtons()
	{
		// The coroutine is started by name, so renaming MainMenu breaks this call.
		StartCoroutine("MainMenu");

	}

	IEnumerator MainMenu()
	{
		yield return new WaitForSeconds(0.1f);

		// Button 0 is the anchor and stays put. The others are stacked on it and then tweened over
		// 0.5 s back to where they stood.
		Transform temp = extraButtons[0].transform;

		for(int i =1; i<extraButtons.Length; i++)
		{
			extraButtons[i].transform.position = temp.position;
		}

		for(int i =1; i<extraButtons.Length; i++)
		{
			Debug.Log (extraButtonPos[i]);
			GoKitLite.instance.positionTo(extraButtons[i].transform, 0.5f,extraButtonPos[i]).setEaseType(EaseType.CubicIn);
		}
	}

	// Update is called once per frame
	void Update () 
	{

	}
}
