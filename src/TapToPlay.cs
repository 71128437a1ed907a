/*
 * Loads the scene named full_scene when this object receives OnClick.
 */
using UnityEngine;

public class TapToPlay : MonoBehaviour {

	void OnClick()
	{
		Application.LoadLevel("full_scene");
	}
}
