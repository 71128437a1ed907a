/*
Orbit camera with zoom and event from interface
*/

using UnityEngine;

/// <summary>
/// Orbits the camera around one of two targets. Three scrollbars control yaw, pitch and distance,
/// so the mouse fields and the Start angles have no effect while a target is set.
/// </summary>
[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]
public class MouseOrbitImproved : MonoBehaviour {
	public UIScrollBar scrolbar_zoom;
	public UIScrollBar scrolbar_Y_rotate;
	public UIScrollBar scrolbar_X_rotate;
	public Transform targetPlayer;
	public Transform targetCamera;
	private Transform target;
	
	public float distance = 5.0f;
	public float xSpeed = 120.0f;
	public float ySpeed = 120.0f;
	
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	
	public float distanceMin = .5f;
	public float distanceMax = 15f;
	
	 /// <summary>
	 /// Seeded from the transform in Start, then rewritten from the scrollbars on each LateUpdate
	 /// that has a target.
	 /// </summary>
	 private float x = 0.0f;
     private float y = 0.0f;

     // Use this for initialization
     void Start () {
         var angles = transform.eulerAngles;
         x = angles.y;
         y = angles.x;
 		
		// Make the rigid body not change rotation
        if (rigidbody)
            rigidbody.freezeRotation = true;
     }
 
     /// <summary>
     /// LateUpdate runs after every Update, so the camera follows the target's position for the
     /// current frame. GlobalEditorData.cb_camera chooses the player or the camera target.
     /// </summary>
     void LateUpdate () {
     //Select camera
     if(GlobalEditorData.cb_camera)
        target=targetPlayer;
     else
     	target=targetCamera;
        if (target) {
            // A scroll value from 0 to 1 maps to a yaw from -180 to 180. For example, 0.75 gives
            // 90.
            x = (scrolbar_Y_rotate.scrollValue-0.5f) * 360.0f;
            // A scroll value from 0 to 1 maps linearly from yMinLimit to yMaxLimit. With the
            // defaults, 0.5 gives -20 + 0.5*100 = 30 degrees of pitch.
            y = yMinLimit + scrolbar_X_rotate.scrollValue*(yMaxLimit-yMinLimit);
			
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			
			// With the defaults, a zoom value of 0 gives 0.5 and 1 gives 0.5 + 14.5 = 15.
			distance = Mathf.Clamp(distanceMin + scrolbar_zoom.scrollValue*(distanceMax-distanceMin), distanceMin, distanceMax);
			
			Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
			// Puts the camera distance units behind the target along the rotated back axis, so it
			// faces the target.
			Vector3 position = rotation * negDistance + target.position;
			
			transform.rotation = rotation;
			transform.position = position;
		}
	}
	
	/// <summary>
	/// Wraps by 360 only once before clamping. For example, -400 becomes -40, and with min -20 and
	/// max 80 it is clamped to -20.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
