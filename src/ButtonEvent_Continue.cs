/*
 * On a UI click, sends a ContinueScript message to the robot object set in the inspector.
 */
using UnityEngine;

public class ButtonEvent_Continue : MonoBehaviour {
	
	public GameObject robot;

	
	void OnClick(){
		robot.SendMessage("ContinueScript");
	}
	
}
