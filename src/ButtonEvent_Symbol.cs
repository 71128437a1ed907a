using UnityEngine;

public class ButtonEvent_Symbol : MonoBehaviour {
	// The Lua text this command stands for, e.g. "MoveForward()" or "while".
	public string symbol;

	void OnClick(){
		GlobalEditorData.PutSymbol(symbol);
		NGUITools.SetActive(GlobalEditorData.Window_SOURCE, true);
		NGUITools.SetActive(GlobalEditorData.Window_COMMANDS, false);
	}
}
