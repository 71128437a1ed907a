/*
 * Moves a robot on a grid of whole-unit cells, one command at a time, for a Lua script. Each
 * command that completes starts an iTween animation whose oncomplete reaches EnableNextCommand.
 * EnableNextCommand clears busy, snaps position and yaw, and calls Continue() in the script. Test
 * commands return their answer at once but still schedule an animation, so Continue() arrives
 * afterwards. The commands share the busy flag, the eye ray that Update refreshes, the pen state
 * and colour, and final_Y_angle, which turns set and FixAngle applies. Paint planes and built
 * crates go into GlobalEditorData.sceneItems, and DestroyColorPlane and DestroyItemType take
 * objects out of it when they destroy them.
 */
using UnityEngine;
using KopiLua;

public class RobotCommands : MonoBehaviour {
	
	public GameObject colorPlane; 
	public GameObject obstacle; 
	public GameObject wall; 
	/// <summary>
	/// Start overwrites the inspector value with the robot's RobotCommandsInterpreter. All
	/// Continue() calls go through it.
	/// </summary>
	public LuaEngine lua;
	public GameObject robot_head;
	public GameObject wheel_back_L;
	public GameObject wheel_back_R;
	public GameObject wheel_front_L;
	public GameObject wheel_front_R;
	public Transform spawnPoint;

	
	/// <summary>
	/// Found by the Player tag in Start. Every move, turn and snap acts on this object, not on the
	/// object holding this component.
	/// </summary>
	private GameObject robot;
	/// <summary>
	/// Set to true only by a move or PUT that starts, and cleared only in EnableNextCommand. While
	/// it is true, cmd_MOVEFORWARD, cmd_TURNTO and cmd_DO return at once; the other commands do not
	/// check it.
	/// </summary>
	private bool busy=false;
	/// <summary>
	/// The eye ray starts eye_height above the robot's pivot and reaches eye_length along its
	/// facing; Update keeps both current.
	/// </summary>
	private Vector3 eye_pos=Vector3.zero;
	private Vector3 eye_dir=Vector3.zero;

	/// <summary>
	/// Seconds per cell or per turn. Update replaces it on every frame with
	/// GlobalEditorData.robotSpeed, so the inspector value lasts only until the first Update.
	/// </summary>
	public float exec_delay=0.5f;
	private float eye_length=0.75f;
	private float eye_height=0.5f;
	/// <summary>
	/// With the pen down, each move repaints the cell it leaves. With the pen clean as well, a move
	/// only erases that cell.
	/// </summary>
	private bool isPenDown = false;
	private bool isPenClean = false;
	/// <summary>
	/// Red, green and blue paint also get tags that the see and side tests can detect.
	/// </summary>
	private Color color = Color.white;
	/// <summary>
	/// The yaw the robot should hold after the current turn. FixAngle forces it onto the robot each
	/// time a command completes.
	/// </summary>
	private float final_Y_angle;

	
	/// <summary>
	/// Rebuilds the eye ray the same way Update does and draws it in red. Before Start, robot is
	/// null and nothing is drawn.
	/// </summary>
	private void OnDrawGizmos(){
		if(robot!=null){
		eye_pos=robot.transform.position;
		eye_pos.y+=eye_height;
		eye_dir=robot.transform.forward*eye_length;
		Gizmos.color=Color.red;
		Gizmos.DrawRay(eye_pos,eye_dir);
		}
	
	}
	// Use this for initialization
	void Start () {
		// The robot must carry the Player tag and a RobotCommandsInterpreter, or the next lines
		// fail.
		robot = GameObject.FindGameObjectWithTag("Player");
		lua = robot.GetComponent<RobotCommandsInterpreter>();
		ResetPosition();
	}
	
	/// <summary>
	/// final_Y_angle must be zeroed as well, or FixAngle would turn the robot back to its old yaw
	/// when the next command completes.
	/// </summary>
	public void ResetPosition() {
		robot.transform.position = spawnPoint.position;
		robot.transform.rotation = Quaternion.Euler(Vector3.zero);
		final_Y_angle = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Commands use the eye ray from the latest Update, not the robot's position at the moment
		// of the call.
		exec_delay=GlobalEditorData.robotSpeed;
		eye_pos=robot.transform.position;
		eye_pos.y+=eye_height;
		eye_dir=robot.transform.forward*eye_length;
			
	}
	//RESPOND BUSY
	public bool IsBusy(){
		return busy;
	}
	//BASIC COMMANDS----------------------------------------------
	//Move forward
	public void cmd_MOVEFORWARD(int step){
		if(busy){Debug.Log("ROBOT: Is busy");return;}
		// A blocked move returns without calling EnableNextCommand, so the script gets no
		// Continue() from this command. It looks into the cell the move goes to: behind the robot
		// when it backs.
		RaycastHit hit;
		if(Physics.Raycast(eye_pos, eye_dir*step, out hit, 1.0f) && (hit.collider.gameObject.tag=="OBSTACLE" || hit.collider.gameObject.tag=="WALL")){return;}
		
		// busy is set only after the blocked check, so a blocked move leaves the robot free for
		// the next command.
		busy=true;
		//MOVE ROBOT
		Vector3 target=robot.transform.position+(robot.transform.forward)*(step);
		// The cell being left, which is the one that gets painted. Its height is fixed so that
		// every plane lies at the same level.
		Vector3 targetPoint = robot.transform.position;

		targetPoint.y = -0.04959705f;
		iTween.MoveTo(robot, iTween.Hash("position",target,"time",exec_delay*step,
		"easetype", "linear",
		"oncomplete", "EnableNextCommand",
		"oncompletetarget", this.gameObject));

		// Each wheel turns -360 degrees per cell over the same time as the move.
		iTween.RotateBy (wheel_back_L, iTween.Hash ("x", -360 * step, "time", exec_delay * step, 
    	    													      "easetype", "linear"));
		iTween.RotateBy (wheel_back_R, iTween.Hash ("x", -360 * step, "time", exec_delay * step, 
    	    													      "easetype", "linear"));														  
		iTween.RotateBy (wheel_front_L, iTween.Hash ("x", -360 * step, "time", exec_delay * step, 
    	    													      "easetype", "linear"));
		iTween.RotateBy (wheel_front_R, iTween.Hash ("x", -360 * step, "time", exec_delay * step, 
    	    													      "easetype", "linear"));														  
													   
        
        if (isPenDown) {
	       // Removes any paint already on the cell first, so planes do not stack. Then it lays a
	       // new one unless the pen is clean.
	       DestroyColorPlane(targetPoint);	
	       
	       if(!this.isPenClean) {
    		   GameObject paint_plane = (GameObject)Instantiate(colorPlane, targetPoint, Quaternion.identity);
	           paint_plane.gameObject.renderer.material.color = color;
	           GlobalEditorData.sceneItems.Add(paint_plane);
	           //Add tag: black and white paint keeps the prefab's tag
	           if(color==Color.red)
	           	 paint_plane.tag="COLOR_RED";
	           if(color==Color.green)
	              paint_plane.tag="COLOR_GREEN";
	           if(color==Color.blue)
	              paint_plane.tag="COLOR_BLUE";
	       }
        }
   }

  //Test command NOT SEE
	public bool cmd_NOTSEE(SeeEvent _event) {
		// Runs the full cmd_SEE, including its DummyEvent, so Continue() still follows.
		return !cmd_SEE(_event);
	}

  //Test command SEE
	public bool cmd_SEE(SeeEvent _event) {
		// Only the branch for _event casts a ray. The result is true only if the first collider
		// within 1.0 along the eye ray has the matching tag, so a crate in front hides paint
		// behind it.
		RaycastHit hit;
		bool detection=false;
		if(_event==SeeEvent.OBSTACLE){
			if (Physics.Raycast(eye_pos, eye_dir, out hit, 1.0f)){
		      if (hit.collider.gameObject.tag == "OBSTACLE") {
		         Debug.Log("ROBOT: See OBSTACLE");
		         detection = true;
		      }
		    }
	    }


		if(_event==SeeEvent.WALL){
			if (Physics.Raycast(eye_pos, eye_dir, out hit, 1.0f)){
		      if (hit.collider.gameObject.tag == "WALL") {
		         Debug.Log("ROBOT: See WALL");
		         detection = true;
		      }
		    }	
	    }
	    
	    if(_event==SeeEvent.RED){
			if (Physics.Raycast(eye_pos, eye_dir, out hit, 1.0f)){
		      if (hit.collider.gameObject.tag == "COLOR_RED") {
		         Debug.Log("ROBOT: See RED color");
		         detection = true;
		      }
		    }	
	    }
	    
	    if(_event==SeeEvent.GREEN){
			if (Physics.Raycast(eye_pos, eye_dir, out hit, 1.0f)){
		      if (hit.collider.gameObject.tag == "COLOR_GREEN") {
		         Debug.Log("ROBOT: See GREEN color");
		         detection = true;
		      }
		    }	
	    }
	    if(_event==SeeEvent.BLUE){
			if (Physics.Raycast(eye_pos, eye_dir, out hit, 1.0f)){
		      if (hit.collider.gameObject.tag == "COLOR_BLUE") {
		         Debug.Log("ROBOT: See BLUE color");
		         detection = true;
		      }
		    }	
	    }
	    
		// The answer is returned now, and Continue() follows about 0.1 s later through
		// EnableNextCommand.
		DummyEvent();
		return detection;
	}

	//Custom commands
	
	public void cmd_TURNTO(CompasDirection dir) {
		// Turns to an absolute yaw: NORTH 0, EAST 90, SOUTH 180, WEST -90. It checks busy but does
		// not set it, and the wheels stay still.
		if(busy){return;}
		Vector3 target = Vector3.zero;
		if (dir == CompasDirection.NORTH) {
			target.y = 0;
			final_Y_angle = target.y;
		}

		if (dir == CompasDirection.EAST) {
			target.y = 90;
			final_Y_angle = target.y;
		} 

		if (dir == CompasDirection.SOUTH) {
			target.y = 180;
			final_Y_angle = target.y;
		} 

		if (dir == CompasDirection.WEST) {
			target.y = -90;
			final_Y_angle = target.y;
		}
 
		iTween.RotateTo(robot, iTween.Hash("rotation",target,"time",exec_delay,
		"easetype", "linear",
		"oncomplete", "EnableNextCommand",
		"oncompletetarget", this.gameObject));
	}
   
   //Turn left or right
   public void cmd_TURN(TurnDirection dir){
   // final_Y_angle is computed from the yaw before the turn. For example, at yaw 270 a right turn
   // stores 360, which FixAngle applies as the same heading as 0.
   if(dir==TurnDirection.RIGHT){
      final_Y_angle = this.CalcFinalAngle(90);
	       iTween.RotateAdd(robot, iTween.Hash("y",90f,"time",exec_delay,
	       "easetype", "linear",
	       "oncomplete", "EnableNextCommand",
		   "oncompletetarget", this.gameObject));
	      
		   
		     
		// The two sides spin in opposite directions: for a right turn the left wheels take -360
		// and the right wheels +360.
		iTween.RotateBy (wheel_back_L, iTween.Hash ("x", -360, "time", exec_delay, 
    	    													      "easetype", "linear"));
		iTween.RotateBy (wheel_back_R, iTween.Hash ("x", 360 , "time", exec_delay, 
    	    													      "easetype", "linear"));														  
		iTween.RotateBy (wheel_front_L, iTween.Hash ("x", -360, "time", exec_delay, 
    	    													      "easetype", "linear"));
		iTween.RotateBy (wheel_front_R, iTween.Hash ("x", 360, "time", exec_delay, 
    	    													      "easetype", "linear"));
	   }
   if(dir==TurnDirection.LEFT){
   	   final_Y_angle = this.CalcFinalAngle(-90);
	       iTween.RotateAdd(robot, iTween.Hash("y",-90f,"time",exec_delay,
	       "easetype", "linear",
	       "oncomplete", "EnableNextCommand",
		   "oncompletetarget", this.gameObject));
		   
		iTween.RotateBy (wheel_back_L, iTween.Hash ("x", 360 , "time", exec_delay, 
    	    													      "easetype", "linear"));
		iTween.RotateBy (wheel_back_R, iTween.Hash ("x", -360, "time", exec_delay, 
    	    													      "easetype", "linear"));														  
		iTween.RotateBy (wheel_front_L, iTween.Hash ("x", 360, "time", exec_delay, 
    	    													      "easetype", "linear"));
		iTween.RotateBy (wheel_front_R, iTween.Hash ("x", -360, "time", exec_delay, 
    	    													      "easetype", "linear"));													
	   }
   }

   /// <summary>
   /// eulerAngles.y lies in 0 to 360, so with a of ±90 the result can be anywhere from -90 to 450.
   /// </summary>
   public float CalcFinalAngle( float a) {
	    return robot.transform.rotation.eulerAngles.y + a;  
   }

   /// <summary>
   /// The ray starts at eye_pos and runs along -right of this component's own transform. The answer
   /// is returned at once. The head then turns left, BackHeadFromLeft turns it back, and Continue()
   /// comes after about two exec_delay periods.
   /// </summary>
   public bool cmd_ISLEFT(SeeEvent _event) {
      RaycastHit hit;
      bool result = false;
	if(_event==SeeEvent.OBSTACLE){
	   if (Physics.Raycast(eye_pos, -transform.right, out hit, 1.0f)){
	     if (hit.collider.gameObject.tag == "OBSTACLE") {
	        Debug.Log("Left is OBSATCLE");
	        result = true;
	     }
	   }
	}
	if(_event==SeeEvent.WALL){
	   if (Physics.Raycast(eye_pos, -transform.right, out hit, 1.0f)){
	     if (hit.collider.gameObject.tag == "WALL") {
	        Debug.Log("Left is WALL");
	        result = true;
	     }
	   }
	}
	if(_event==SeeEvent.RED){
	   if (Physics.Raycast(eye_pos, -transform.right, out hit, 1.0f)){
	     if (hit.collider.gameObject.tag == "COLOR_RED") {
	     	
	        result = true;
	     }
	   }
	}
	if(_event==SeeEvent.GREEN){
	   if (Physics.Raycast(eye_pos, -transform.right, out hit, 1.0f)){
	     if (hit.collider.gameObject.tag == "COLOR_GREEN") {
	        result = true;
	     }
	   }
	}
	if(_event==SeeEvent.BLUE){
	   if (Physics.Raycast(eye_pos, -transform.right, out hit, 1.0f)){
	     if (hit.collider.gameObject.tag == "COLOR_BLUE") {
	        result = true;
	     }
	   }
	}
	iTween.RotateAdd(robot_head, iTween.Hash("y",-90f,"time",exec_delay,
		"easetype", "linear",
		"oncomplete", "BackHeadFromLeft",
		"oncompletetarget", this.gameObject));
	  return result;
    }
    
    public bool cmd_ISNOTLEFT(SeeEvent _event) {
    	// The negated answer still triggers the head animation and the Continue() that follows it.
    	return(!cmd_ISLEFT(_event));
    }
    
	//Is robot see any wall or color on the right
    public bool cmd_ISRIGHT(SeeEvent _event) {
	 RaycastHit hit;
	 bool result = false;
	if(_event==SeeEvent.OBSTACLE){
     if (Physics.Raycast(eye_pos, transform.right, out hit, 1.0f)){
        if (hit.collider.gameObject.tag == "OBSTACLE") {
        	result = true;
        }
     }
	}
	if(_event==SeeEvent.WALL){
     if (Physics.Raycast(eye_pos, transform.right, out hit, 1.0f)){
        if (hit.collider.gameObject.tag == "WALL") {
        	result = true;
        }
     }
	}
	if(_event==SeeEvent.RED){
     if (Physics.Raycast(eye_pos, transform.right, out hit, 1.0f)){
        if (hit.collider.gameObject.tag == "COLOR_RED") {
        	result = true;
        }
     }
	}
	if(_event==SeeEvent.GREEN){
     if (Physics.Raycast(eye_pos, transform.right, out hit, 1.0f)){
        if (hit.collider.gameObject.tag == "COLOR_GREEN") {
        	result = true;
        }
     }
	}
	if(_event==SeeEvent.BLUE){
     if (Physics.Raycast(eye_pos, transform.right, out hit, 1.0f)){
        if (hit.collider.gameObject.tag == "COLOR_BLUE") {
        	result = true;
        }
     }
	}
     iTween.RotateAdd(robot_head, iTween.Hash("y",90f,"time",exec_delay,
		"easetype", "linear",
		"oncomplete", "BackHeadFromRight",
		"oncompletetarget", this.gameObject));
  return result;
    }
    
    public bool cmd_ISNOTRIGHT(SeeEvent _event) {
    return (!cmd_ISRIGHT(_event));
    }
    

    
//DO EVENTS
    public void cmd_DO(DoEvent _event){
    	//Check if robot is busy
        if(busy){return;}
        // A PUT that is blocked returns without EnableNextCommand, so the script gets no
        // Continue() from it.
        if(_event==DoEvent.PUT){
	    	//robot cant build inside other entityes
	        if(_IsObstacle()!=false){return;}
	        if(_IsWall()!=false){return;}
	    	busy=true;
	        //build wall(Crate)
	        Vector3 pos = robot.transform.position+robot.transform.forward;
	        pos.y-=1.15f;
          	GameObject build      = (GameObject) Instantiate(obstacle,pos,Quaternion.identity);
          	GlobalEditorData.sceneItems.Add(build);
          	//animation add_crate
          	 iTween.MoveAdd(build,iTween.Hash("y",1.0f,"time",exec_delay,
        	"easetype", "linear",
        	"oncomplete", "EnableNextCommand",
        	"oncompletetarget", this.gameObject));
	        
        }

		if(_event==DoEvent.TAKE){
			if(_IsObstacle()){
				// DestroyItemType's Continue() comes while the program still runs and resumes
				// nothing; the DummyEvent tween resumes the script.
				this.DestroyItemType("OBSTACLE");
				DummyEvent();
			}
			
			if(_IsWall()){

				this.DestroyItemType("WALL");
	
				DummyEvent();
			}
			// Runs whether or not anything was taken, so a Take with nothing ahead still gets
			// Continue() at once and busy is cleared.
			EnableNextCommand();
			
		}

        
    }
    
    //Paint events
    public void cmd_PEN(PaintEvent _event){
        // Every pen event except COLOR_CLEAR turns off erase-only mode.
        this.isPenClean = false;
        if(_event==PaintEvent.PENDOWN){
	    	this.isPenDown = true;
	    	DummyEvent();
	    	return;
        }
        if(_event==PaintEvent.PENUP){
	    	this.isPenDown = false;
	    	DummyEvent();
	    	return;
        }
        // Erases the cell under the robot now. Until another pen event, each move with the pen
        // down only erases.
        if(_event==PaintEvent.COLOR_CLEAR){
        	this.isPenClean = true;
        	DestroyColorPlane(robot.transform.position);
        	DummyEvent();
        	return;
        }
		if(_event==PaintEvent.COLOR_BLACK){
	    	color = Color.black;
		}

		if(_event==PaintEvent.COLOR_BLUE){
	    	color = Color.blue;
		}
		if(_event==PaintEvent.COLOR_GREEN){
	    	color = Color.green;
		}
		if(_event==PaintEvent.COLOR_RED){
	    	color = Color.red;
		}

		if(_event==PaintEvent.COLOR_WHITE){
			color = Color.white;
		}
	    // A colour event only changes the colour used by later moves. It lays no paint itself.
	    DummyEvent();
    }
    
    //Is OBSTACLE forward
    public bool _IsObstacle(){
    	
    	RaycastHit hit;
       // The first collider within 1.0 along the eye ray decides the result. There is no animation
       // and no Continue(), so it serves only as a guard.
       if (Physics.Raycast(eye_pos, eye_dir, out hit, 1.0f)){
          if (hit.collider.gameObject.tag == "OBSTACLE") {
         	return true;
            }
          }
        return false;
    }
//Is WALL forward
    public bool _IsWall(){
    	
    	RaycastHit hit;
       if (Physics.Raycast(eye_pos, eye_dir, out hit, 1.0f)){
          if (hit.collider.gameObject.tag == "WALL") {
         	return true;
            }
          }
        return false;
    }
    
    
//Destroy paint plane 
  public void DestroyColorPlane(Vector3 pos){
  
    	// The ray starts 1.5 above pos and reaches 1.0 down, so only the first collider between
    	// 1.5 and 0.5 above pos is checked.
    	pos.y+=1.5f;
    	RaycastHit hit;
       if (Physics.Raycast(pos, -Vector3.up,out hit,1.0f)){
       	 print(hit.collider.name);
          // Removes black and white paint, which keeps the prefab's tag; anything else hit stays.
          if(hit.collider.gameObject.tag==colorPlane.tag)
          Destroy(hit.collider.gameObject);
          
          if(hit.collider.gameObject.tag=="COLOR_RED" ||
             hit.collider.gameObject.tag=="COLOR_BLUE"||
             hit.collider.gameObject.tag=="COLOR_GREEN")
          {
          	// Coloured planes come out of sceneItems before they are destroyed.
          	if(GlobalEditorData.sceneItems.Contains(hit.collider.gameObject)){
             GlobalEditorData.sceneItems.Remove(hit.collider.gameObject);
             }
             Destroy(hit.collider.gameObject);
    	  }
    	            
        }   
   }  

//Destroy Item with type
  public void DestroyItemType(string tag_name){

    	RaycastHit hit;
       // Only the first collider ahead is checked, and it is removed only if its tag equals
       // tag_name. Unity destroys it at the end of the frame, so raycasts later in the same frame
       // still hit it.
       if (Physics.Raycast(eye_pos, eye_dir,out hit,1.0f)){
       	print(hit.collider.gameObject.name);
          if(hit.collider.gameObject.tag==tag_name)
          {
          	if(GlobalEditorData.sceneItems.Contains(hit.collider.gameObject)){
             GlobalEditorData.sceneItems.Remove(hit.collider.gameObject);
             }
             Destroy(hit.collider.gameObject);
    	  }
    	            
        }   
        // Asks the Lua script to go on at once; called from a Take, whose program is still
        // running, it resumes nothing.
        lua.DoStringWithErrorMSG("Continue()");
   }


 //Do nothing - send robot to same place..
    public void DummyEvent(){
        // Moves the robot to where it already is, which only waits 0.1 s before EnableNextCommand
        // and its position and angle snapping.
        iTween.MoveTo(robot, iTween.Hash("position",robot.transform.position,"time",0.1f,
		"oncomplete", "EnableNextCommand",
		"oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// Second half of the cmd_ISLEFT animation. It turns the head +90 back, and its completion
    /// sends Continue().
    /// </summary>
    public void BackHeadFromLeft(){
       iTween.RotateAdd(robot_head, iTween.Hash("y",90f,"time",exec_delay,
		"easetype", "linear",
		"oncomplete", "EnableNextCommand",
		"oncompletetarget", this.gameObject));
    }
    /// <summary>
    /// Second half of the cmd_ISRIGHT animation. It turns the head -90 back, and its completion
    /// sends Continue().
    /// </summary>
    public void BackHeadFromRight(){
       iTween.RotateAdd(robot_head, iTween.Hash("y",-90f,"time",exec_delay,
		"easetype", "linear",
		"oncomplete", "EnableNextCommand",
		"oncompletetarget", this.gameObject));
    }

  //If robot ready enable next command and continue LUA script
    public void EnableNextCommand(){
        busy=false;
        
        Vector3 targetPoint = robot.transform.position;
        // Snaps x and z to the nearest whole cell, keeping y. For example, (2.98, y, -1.03)
        // becomes (3, y, -1).
        int x = Mathf.RoundToInt(targetPoint.x);
        int z = Mathf.RoundToInt(targetPoint.z);
        targetPoint = new Vector3(x, targetPoint.y, z);
        robot.transform.position = targetPoint;
        FixAngle();
		// Called on every completed command, so the script moves on only after the robot has been
		// snapped.
		lua.DoStringWithErrorMSG("Continue()");
    }
    
  public void FixAngle() {
        Vector3 currAngle = robot.transform.rotation.eulerAngles;
        // Keeps the x and z angles and sets yaw to the rounded target. For example, 179.99998
        // becomes 180.
        currAngle.y =  Mathf.RoundToInt(final_Y_angle);
        robot.transform.rotation = Quaternion.Euler(currAngle);
  }
}

/// <summary>
/// OBSTACLE and WALL match tags of the same names. RED, GREEN and BLUE match COLOR_RED, COLOR_GREEN
/// and COLOR_BLUE.
/// </summary>
public enum SeeEvent { OBSTACLE, WALL, RED, GREEN, BLUE }
public enum CompasDirection { NORTH, EAST, SOUTH, WEST }
public enum TurnDirection { LEFT, RIGHT }
public enum DoEvent { PUT, TAKE }
public enum PaintEvent { PENDOWN, PENUP, COLOR_CLEAR, COLOR_BLACK, COLOR_BLUE, COLOR_GREEN, COLOR_RED, COLOR_WHITE }
