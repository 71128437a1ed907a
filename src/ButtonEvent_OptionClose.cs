/*
 * Clicking hides the option window; no other window is changed.
 */
using UnityEngine;

public class ButtonEvent_OptionClose : MonoBehaviour {
	void OnClick(){
		NGUITools.SetActive(GlobalEditorData.Window_Option, false);
	}
}
