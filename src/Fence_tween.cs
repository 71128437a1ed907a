/*
 * When a Player-tagged collider enters this trigger, the fence tweens to x 0 in half a second.
 * When it leaves, the fence tweens back to x -90.
 */
using UnityEngine;

public class Fence_tween : MonoBehaviour {
	
	public GameObject fence;
	
	void OnTriggerEnter(Collider other){
		if(other.tag=="Player")
		iTween.RotateTo(fence, iTween.Hash("x",0f,"time",0.5f,
		"easetype", "linear"));
	}
	
	void OnTriggerExit(Collider other){
		if(other.tag=="Player")
		iTween.RotateTo(fence, iTween.Hash("x",-90f,"time",0.5f,
		"easetype", "linear"));
	}
}
