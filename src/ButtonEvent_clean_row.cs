/*
 * On click, clears source cells by row, then hides the tools window.
 */
using UnityEngine;

public class ButtonEvent_clean_row : MonoBehaviour
{

    void OnClick()
    {
        GlobalEditorData.ClearRowsSourceCell();
        NGUITools.SetActive(GlobalEditorData.Window_TOOLS, false);
    }
}
