using UnityEngine;

public class ButtonEvent_Play : MonoBehaviour {
	
	public GameObject robot;

	void OnClick(){
		
		string lua = GlobalEditorData.ConvertSymbolsToLua();
		// Saved, unencrypted, as the script file that ExecuteScript loads.
		FileIO file = robot.GetComponent<FileIO>();
		file.data = lua;
		file.Save(robot.GetComponent<RobotCommandsInterpreter>().script_name, false);
		
		GlobalEditorData.HideEditor();
	}
}
