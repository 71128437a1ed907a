/*
 * On click, removes a column from the source, then hides the tools window.
 */
using UnityEngine;

public class ButtonEvent_minus_column : MonoBehaviour
{

    void OnClick()
    {
        GlobalEditorData.MinusColumnSource();
        NGUITools.SetActive(GlobalEditorData.Window_TOOLS, false);
    }
}
