/*
 * Rotates the object with iTween as set in the inspector: by, from or to the rotation field. In
 * DESTROY mode the object is removed when the tween completes. In NOTHING mode the tween starts
 * after loopDelay instead. Start records the starting angles and the configured rotation. The
 * signal methods then swap the rotation field between these two, and each of them calls Initialize
 * again. When enable is false, Initialize only stops the object's tweens.
 */
using UnityEngine;

public class item_rotate : MonoBehaviour {
	
	public bool enable = true;
	public RotateEventMode atEndEvent;

	public Vector3 rotation = Vector3.zero;
	public RotateMode rotateMode;
	public float time = 10;
	public iTween.EaseType timeLinecurve;
	public iTween.LoopType loopType;
    public float loopDelay;
	
	private Vector3 initialAngles = Vector3.zero;
	private Vector3 targetAngles = Vector3.zero;
	
	/// <summary>
	/// Each call starts a new tween and does not stop the running ones, except when enable is
	/// false.
	/// </summary>
	private void Initialize(){
		if(enable){
		    if(atEndEvent==RotateEventMode.DESTROY){
				if(rotateMode==RotateMode.ROTATE_BY)
					iTween.RotateBy(gameObject, iTween.Hash("amount",rotation,"time",time, "easeType", timeLinecurve.ToString() ,"looptype",loopType,"oncomplete","RemoveObject"));
			    if(rotateMode==RotateMode.ROTATE_FROM)
					iTween.RotateFrom(gameObject, iTween.Hash("rotation",rotation,"time",time, "easeType", timeLinecurve.ToString() ,"looptype",loopType,"oncomplete","RemoveObject"));
				if(rotateMode==RotateMode.ROTATE_TO)
					iTween.RotateTo(gameObject, iTween.Hash("rotation",rotation,"time",time, "easeType", timeLinecurve.ToString() ,"looptype",loopType,"oncomplete","RemoveObject"));
			}
	
			if(atEndEvent==RotateEventMode.NOTHING){
				if(rotateMode==RotateMode.ROTATE_FROM)
					iTween.RotateFrom(gameObject, iTween.Hash("rotation",rotation,"time",time, "easeType", timeLinecurve.ToString() ,"looptype",loopType,"delay",loopDelay));
				if(rotateMode==RotateMode.ROTATE_TO)
					iTween.RotateTo(gameObject, iTween.Hash("rotation",rotation,"time",time, "easeType", timeLinecurve.ToString() ,"looptype",loopType,"delay",loopDelay));
				if(rotateMode==RotateMode.ROTATE_BY)
					iTween.RotateBy(gameObject, iTween.Hash("amount",rotation,"time",time, "easeType", timeLinecurve.ToString() ,"looptype",loopType,"delay",loopDelay));
			}
		}
		if(enable==false){
		    iTween.Stop(gameObject);  
		}
	}
	
	 void Start () {
		// Both values are kept so that the signal methods can restore either one into rotation
		// after the other has overwritten it.
		initialAngles = transform.rotation.eulerAngles;
		targetAngles = rotation;
		Initialize();
	}
	
	void Update () {
		
	}

	public void RemoveObject(){
		Destroy(gameObject);
	}
	
	public void StartOnSignal(){
		// The configured rotation is put back, because ReturnToStartPosition and StopOnSignal
		// leave the starting angles in rotation.
		rotation = targetAngles;
		enable = true;
		Initialize();
	}
	
	public void ReturnToStartPosition(){
		rotation = initialAngles;
		// The start angles are a pose, so whatever the mode they are turned to.
		RotateMode mode = rotateMode;
		rotateMode = RotateMode.ROTATE_TO;
		// If enable is false, this call only stops the tweens and nothing turns. rotation keeps
		// the starting angles until StartOnSignal.
		Initialize();
		rotateMode = mode;
	}
	
	public void StopOnSignal(){
		// Since enable is false, Initialize only stops the tweens. The object stays where it is
		// and does not return to its start.
		rotation = initialAngles;
		enable = false;
		Initialize();
	}
	
}

public enum RotateEventMode { DESTROY, NOTHING }
public enum RotateMode { ROTATE_BY, ROTATE_FROM, ROTATE_TO }
