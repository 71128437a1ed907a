/*
 * On click, asks GlobalEditorData to undo a change to the source.
 */
using UnityEngine;

public class ButtonEvent_Undo : MonoBehaviour
{

	void OnClick () {
	    GlobalEditorData.UndoSource();
	}
}
