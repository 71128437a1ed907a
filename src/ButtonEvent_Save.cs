/*
 * Clicking hides the source window and shows the slots window.
 */
using UnityEngine;

public class ButtonEvent_Save : MonoBehaviour {
	void OnClick(){	
		NGUITools.SetActive(GlobalEditorData.Window_SOURCE, false);
		NGUITools.SetActive(GlobalEditorData.Window_SLOTS, true);
	}
}
