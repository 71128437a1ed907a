/*
 * On click, copies source_lbl's text into whichever label was last passed to SetTextTargetField.
 */
using UnityEngine;

public class ButtonEvent_lbl_saved_file : MonoBehaviour
{
    public UILabel source_lbl;
    private UILabel target_lbl;
    private void OnClick()
    {
        target_lbl.text = source_lbl.text;
    }
   private void SetTextTargetField(UILabel lbl)
    {
        target_lbl = lbl;
    }
}
