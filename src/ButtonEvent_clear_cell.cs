/*
 * On click, clears the source cell, then hides the tools window.
 */
using UnityEngine;

public class ButtonEvent_clear_cell : MonoBehaviour
{

    void OnClick()
    {
        GlobalEditorData.ClearSourceCell();
        NGUITools.SetActive(GlobalEditorData.Window_TOOLS, false);
    }
}
