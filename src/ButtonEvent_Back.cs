/*
 * Clicking shows the source window and hides the commands and Lua windows.
 */
using UnityEngine;

public class ButtonEvent_Back : MonoBehaviour {
	void OnClick(){
		NGUITools.SetActive(GlobalEditorData.Window_SOURCE, true);
		NGUITools.SetActive(GlobalEditorData.Window_COMMANDS, false);
		NGUITools.SetActive(GlobalEditorData.Window_LUA, false);
	}
}
