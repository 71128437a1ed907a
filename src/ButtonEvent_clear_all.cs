/*
 * On click, clears all source cells, then hides the tools window.
 */
using UnityEngine;

public class ButtonEvent_clear_all : MonoBehaviour
{

    void OnClick()
    {
        GlobalEditorData.ClearAllSourceCell();
        NGUITools.SetActive(GlobalEditorData.Window_TOOLS, false);
    }
}
