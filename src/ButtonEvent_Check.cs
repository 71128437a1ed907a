/*
 * Clicking shows only the Lua window, then fills the label with ConvertSymbolsToLua output.
 */
using UnityEngine;

public class ButtonEvent_Check : MonoBehaviour {
	public UILabel lua_code;
	void OnClick(){	
		NGUITools.SetActive(GlobalEditorData.Window_LUA, true);
		NGUITools.SetActive(GlobalEditorData.Window_SOURCE, false);
		NGUITools.SetActive(GlobalEditorData.Window_COMMANDS, false);

		// Filled after the window switch.
		lua_code.text = GlobalEditorData.ConvertSymbolsToLua();
	}
}
