/*
 * Moves the object 0.5 right and back again in a pingpong loop, one second each way.
 */
using UnityEngine;

public class Arrow_point_right : MonoBehaviour {
	// Use this for initialization
	void Start () {
	iTween.MoveAdd(gameObject, iTween.Hash("x", 0.5f , "time", 1,"delay",0.1f,"looptype", "pingpong"));
	}
}
