using UnityEngine;

public class ButtonEvent_SourceCell : MonoBehaviour {
	public int row;
	public int column;
	public UILabel label;

	void Update(){
		label.text = GlobalEditorData.source[row, column] ?? string.Empty;
	}

	void OnClick(){
		GlobalEditorData.selected_row = row;
		GlobalEditorData.selected_column = column;
		// An empty cell opens the commands in place of the source; a filled one opens the tools.
		if(string.IsNullOrEmpty(GlobalEditorData.source[row, column])){
			NGUITools.SetActive(GlobalEditorData.Window_COMMANDS, true);
			NGUITools.SetActive(GlobalEditorData.Window_SOURCE, false);
		}else{
			NGUITools.SetActive(GlobalEditorData.Window_TOOLS, true);
		}
	}
}
