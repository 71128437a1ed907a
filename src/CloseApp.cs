/*
 * Checks for Escape on each frame. In play mode it calls ShowEditor; otherwise it quits and then
 * kills the process. Home calls Application.CancelQuit.
 */
using UnityEngine;

public class CloseApp : MonoBehaviour {

	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)){
	        if (GlobalEditorData.PlayModeOn) {
  				GlobalEditorData.ShowEditor();
                Debug.Log("SWITCH EDIT MODE"); 
			}
			else {
				Application.Quit ();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                Debug.Log("CLOSE APP"); 
            }
		}
			
		if (Input.GetKeyUp(KeyCode.Home))
		          Application.CancelQuit ();
	}
}
