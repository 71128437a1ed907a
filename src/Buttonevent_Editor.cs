/*
 * On a UI click, calls GlobalEditorData.ShowEditor and does nothing else.
 */
using UnityEngine;

public class Buttonevent_Editor : MonoBehaviour {

	void OnClick(){
		GlobalEditorData.ShowEditor();
	}
}
