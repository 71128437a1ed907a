/*
 * On click, removes a row from the source, then hides the tools window.
 */
using UnityEngine;

public class ButtonEvent_minus_row : MonoBehaviour
{

    void OnClick()
    {
        GlobalEditorData.MinusRowSource();
        NGUITools.SetActive(GlobalEditorData.Window_TOOLS, false);
    }
}
