/*
 * The three buttons of the slots window act on GlobalEditorData.selected_slot, so a slot must be
 * picked first. Save writes the grid to the slot's file and shows its Lua preview. Clean deletes
 * that file, marks the slot empty and leaves the window open. Save and Cancel both return to the
 * source window.
 */
using UnityEngine;
using System.IO;

public class ButtonEvent_Save_SlotsWindow : MonoBehaviour {
	public UILabel prev_lua;
	void OnClick(){
		GlobalEditorData.SaveToFile(GlobalEditorData.selected_slot.filename);
		prev_lua.text = GlobalEditorData.LoadLuaPreview(GlobalEditorData.selected_slot.name); 
		NGUITools.SetActive(GlobalEditorData.Window_SOURCE, true);
		NGUITools.SetActive(GlobalEditorData.Window_SLOTS, false);
	}
}

public class ButtonEvent_Clen_SlotsWindow : MonoBehaviour {
	void OnClick(){	
		File.Delete(Application.persistentDataPath+"/"+GlobalEditorData.selected_slot.filename);
		GlobalEditorData.selected_slot.icon.spriteName = GlobalEditorData.selected_slot.spr_name_empty;
		GlobalEditorData.selected_slot.isFull=false;
	}
}

public class ButtonEvent_Cancel_SlotsWindow : MonoBehaviour {
	void OnClick(){
		NGUITools.SetActive(GlobalEditorData.Window_SOURCE, true);
		NGUITools.SetActive(GlobalEditorData.Window_SLOTS, false);
	}
}
