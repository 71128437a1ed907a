/*
 * On a UI click, sends an ExecuteScript message to the robot object set in the inspector.
 */
using UnityEngine;

public class ButtonEvent_Execute : MonoBehaviour {
	
	public GameObject robot;

	
	void OnClick(){
		robot.SendMessage("ExecuteScript");
	}
}
