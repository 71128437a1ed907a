/*
 * On enable, the slot shows a filled or empty icon depending on whether its save file exists in
 * persistent storage. Clicking it moves the cursor onto it, shows its name, makes it
 * GlobalEditorData's selected slot and displays its Lua preview.
 */
using System.IO;
using UnityEngine;

public class ButtonEvent_Slot : MonoBehaviour
{
    public bool isFull;
    public UISprite cursor;
    public UILabel infoLabel;
    public UILabel luaLabel;
    public UISprite icon;
    public string filename = "self"; //de preferencia es el mismo nombre del objeto
    public string spr_name_fill = "SLOT_fill";
    public string spr_name_empty = "SLOT_empty";
    
    void OnEnable()
    {
         // The inspector value is always replaced by the object's name, so object Slot1 checks
         // Slot1.xml.
         filename = name + ".xml";
        if (File.Exists(Application.persistentDataPath + "/" + filename))
        {
            icon.spriteName = spr_name_fill;
            isFull = true;
        }
        else
        {
            icon.spriteName = spr_name_empty;
            isFull = false;
        }
    }

	void OnClick () {
        cursor.transform.position = transform.position;
	    infoLabel.text = "SLOT name: " + name;
	    GlobalEditorData.selected_slot = this;
        luaLabel.text = GlobalEditorData.LoadLuaPreview(name);
	}
}
