/*
 * Spins the object a full turn about y every rot_delay seconds, forever, at constant speed.
 */
using UnityEngine;

public class Arrow_point : MonoBehaviour {
	public float rot_delay=2.0f;
	
	// Use this for initialization
	void Start () {
	iTween.RotateAdd(gameObject, iTween.Hash("y", 360 , "time", rot_delay,
	"easetype", "linear",
	"looptype", iTween.LoopType.loop));
	}
}
