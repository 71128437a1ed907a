/*
 * On click, clears source cells by column, then hides the tools window.
 */
using UnityEngine;

public class ButtonEvent_clean_column : MonoBehaviour
{

    void OnClick()
    {
        GlobalEditorData.ClearColumnsSourceCell();
        NGUITools.SetActive(GlobalEditorData.Window_TOOLS,false);
    }
}
