/*
 * Clicking forcibly kills the current process, skipping any normal application shutdown.
 */
using UnityEngine;
using System.Diagnostics;

public class ButtonEvent_Exit : MonoBehaviour {
	void OnClick(){
		Process.GetCurrentProcess().Kill(); 
	}
}
