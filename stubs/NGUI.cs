// Stand-in for the NGUI user-interface library, which cannot be had here: only the widgets and
// helpers the game's scripts call, written from those callers. Nothing is drawn and no sound plays.
using UnityEngine;

public class UILabel : MonoBehaviour { public string text = string.Empty; }
public class UISprite : MonoBehaviour { public string spriteName = string.Empty; }
public class UIScrollBar : MonoBehaviour { public float scrollValue; }

public static class NGUITools
{
	/// <summary>Shows or hides a window with its children; showing runs their OnEnable.</summary>
	public static void SetActive(GameObject go, bool state) { go.active = state; }

	/// <summary>There is no audio device: plays nothing, and a null clip is fine.</summary>
	public static void PlaySound(AudioClip clip) { }
}
