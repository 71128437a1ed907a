using UnityEngine;

public class ButtonEvent_Play : MonoBehaviour {
	
	void OnClick(){
		
		string lua = GlobalEditorData.ConvertSymbolsToLua();
		
		GlobalEditorData.HideEditor();
	}
}
