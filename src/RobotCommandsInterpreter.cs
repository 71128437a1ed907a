/*
 * Runs a user's Lua program one robot command at a time. ExecuteScript wraps the saved script
 * between a prelude that turns the global Program function into a coroutine and a set of Lua
 * wrappers. Each wrapper calls a registered lua_ callback, which forwards to RobotCommands and
 * then yields. When a command's tween finishes, RobotCommands calls Continue(), which resumes the
 * coroutine up to the next yield. Sensor results travel back to Lua through globals such as
 * __is_wall__, which the callback writes before the wrapper returns them. Update copies the
 * coroutine status into GlobalEditorData and the state icon.
 */
using UnityEngine;
using KopiLua;
using LuaInterface;

/// <summary>
/// Lua engine placed on the robot; the Continue() calls in RobotCommands go to it.
/// </summary>
[RequireComponent(typeof(RobotCommands))]
[RequireComponent(typeof(FileIO))]
public class RobotCommandsInterpreter : LuaEngine {
	/// <summary>
	/// Both console labels are optional; ShowError and WriteConsole do nothing when theirs is
	/// unassigned.
	/// </summary>
	public UILabel console;
	public UILabel errorConsole;
	public UISprite programStateIcon;
	
	public AudioClip sfx_move_robot;
	public AudioClip sfx_laser_robot;
	
	public string script_name="not defined";
	/// <summary>
	/// Set in InitLuaEngine and forced to PERSISTENT_DATA, so scripts are always read from
	/// Application.persistentDataPath.
	/// </summary>
	private FileIO file;
	
	private RobotCommands commands;
	
	/// <summary>
	/// The user's file must define a global function Program; Main only wraps it in a coroutine,
	/// and the first Continue() starts it. __state__ keeps the coroutine status after each resume
	/// so Update can read it.
	/// </summary>
	private string script_begin = @"
	co = nil
	__state__ = nil

	function Main()
		co = coroutine.create(Program)
		Log(""---- ROBOT program START ---- "");
	end

	function ProgramState()
		return coroutine.status(co)
	end

";
	
	/// <summary>
	/// Appended after the user's code, so any user function with one of these names is replaced by
	/// the definition here. Each wrapper issues exactly one C# command and then yields, so the
	/// program stays suspended until a tween's oncomplete calls Continue(). Continue re-raises an
	/// error only when it resumed a suspended coroutine that then failed; resuming a running or
	/// dead one is ignored.
	/// </summary>
	private string script_extensions = @"

	function MoveForward() 
		_MoveForward(1);	
		coroutine.yield()
	end
	
	function MoveBackward() 
		_MoveForward(-1);	
		coroutine.yield()
	end

	function TurnTo(t)
		_TurnTo(t)
		coroutine.yield()
	end
	
	function Turn(t)
		_Turn(t)
		coroutine.yield()
	end
	
	function Left()
		_Turn(LEFT)
		coroutine.yield()
	end
	
	function Right()
		_Turn(RIGHT)
		coroutine.yield()
	end
	
	function Do(d)
		_Do(d)
		coroutine.yield()
	end
	
	function Put()
		_Put()
		coroutine.yield()
	end
	
	function Take()
		_Take()	
		coroutine.yield()
	end
	
	function IsWall()
		_See(WALL)
		coroutine.yield()
		return __is_wall__
	end
	

	function DontSee(s)
		_DontSee(s)
		coroutine.yield()
		if s==WALL then
			return __is_wall__
		end
		if s==OBSTACLE then
			return __is_obstacle__
		end		
		if s==RED then			
			return __is_red__
		end
		if s==GREEN then
			return __is_green__
		end
		if s==BLUE then
			return __is_blue__
		end
	end

	function See(s)
		_See(s)
		coroutine.yield()
		if s==WALL then
			return __is_wall__
		end
		if s==OBSTACLE then
			return __is_obstacle__
		end
		if s==RED then
			return __is_red__
		end
		if s==GREEN then
			return __is_green__
		end
		if s==BLUE then
			return __is_blue__
		end
	end


	function IsNotWall()
		_DontSee(WALL)
		coroutine.yield()
		return __is_wall__
	end
	
	function IsObstacle()
		_See(OBSTACLE)
		coroutine.yield()
		return __is_obstacle__
	end
	
	function IsNotObstacle()
		_DontSee(OBSTACLE)
		coroutine.yield()
		return __is_obstacle__
	end
	

	function IsLeftWall()
		_IsLeft(WALL)
		coroutine.yield()
		return __is_wall__
	end

	function IsLeftObstacle()
		_IsLeft(OBSTACLE)
		coroutine.yield()
		return __is_obstacle__
	end

	function IsNotLeftWall()
		_IsNotLeft(WALL)
		coroutine.yield()
		return __is_wall__
	end

	function IsNotLeftObstacle()
		_IsNotLeft(OBSTACLE)
		coroutine.yield()
		return __is_obstacle__
	end

	function IsRightWall()
		_IsRight(WALL)
		coroutine.yield()
		return __is_wall__
	end


	function SeeLeft(s)
		_IsLeft(s)
		coroutine.yield()
		if s==WALL then
			return __is_wall__
		end
		if s==OBSTACLE then
			return __is_obstacle__
		end
		if s==RED then
			return __is_red__
		end
		if s==GREEN then
			return __is_green__
		end
		if s==BLUE then
			return __is_blue__
		end
	end

	function SeeRight(s)
		_IsRight(s)
		coroutine.yield()
		if s==WALL then
			return __is_wall__
		end
		if s==OBSTACLE then
			return __is_obstacle__
		end
		if s==RED then
			return __is_red__
		end
		if s==GREEN then
			return __is_green__
		end
		if s==BLUE then
			return __is_blue__
		end
	end

	function DontSeeLeft(s)
		_IsNotLeft(s)
		coroutine.yield()
		if s==WALL then
			return __is_wall__
		end
		if s==OBSTACLE then
			return __is_obstacle__
		end
		if s==RED then
			return __is_red__
		end
		if s==GREEN then
			return __is_green__
		end
		if s==BLUE then
			return __is_blue__
		end
	end

	function DontSeeRight(s)
		_IsNotRight(s)
		coroutine.yield()

		if s==WALL then
			return __is_wall__
		end
		if s==OBSTACLE then
			return __is_obstacle__
		end
		if s==RED then
			return __is_red__
		end
		if s==GREEN then
			return __is_green__
		end
		if s==BLUE then
			return __is_blue__
		end
	end

	function IsRightObstacle()
		_IsRight(OBSTACLE)
		coroutine.yield()
		return __is_obstacle__
	end

	function IsNotRightWall()
		_IsNotRight(WALL)
		coroutine.yield()
		return __is_wall__
	end

	function IsNotRightObstacle()
		_IsNotRight(OBSTACLE)
		coroutine.yield()
		return __is_obstacle__
	end

	function PenDown()
		_Pen(DOWN)
		coroutine.yield()
	end

	function PenUp()
		_Pen(UP)
		coroutine.yield()
	end

	function PenColor(c)
		_Pen(c)
		coroutine.yield()
	end

	function Continue()
		local resumed = ProgramState() == ""suspended""
		local ok, msg = coroutine.resume(co)
		__state__ = ProgramState()
		if resumed and not ok then error(msg, 0) end
	end
";
	
	/// <summary>
	/// The full prelude, user code and extensions text that was last evaluated.
	/// </summary>
	string script = string.Empty;
	
	void Start(){
		InitLuaEngine();
	}
	
	/// <summary>
	/// Runs again on every ExecuteScript, so registrations and constants are rebuilt for each run.
	/// </summary>
	public void InitLuaEngine(){
		Initialize();
		
		
		file = GetComponent<FileIO>();
		file.streamMode = STREAMMODE.PERSISTENT_DATA;
		
		// Methods are looked up by name through reflection, so each string must match a public
		// lua_ method exactly.
		engine.RegisterFunction("_MoveForward", this, GetType().GetMethod("lua_MOVE"));
		engine.RegisterFunction("_TurnTo", this, GetType().GetMethod("lua_TURN_TO"));
		engine.RegisterFunction("_Turn", this, GetType().GetMethod("lua_TURN"));
		engine.RegisterFunction("_Put", this, GetType().GetMethod("lua_PUT"));
		engine.RegisterFunction("_Take", this, GetType().GetMethod("lua_TAKE"));
		engine.RegisterFunction("_See", this, GetType().GetMethod("lua_SEE"));
		engine.RegisterFunction("_DontSee", this, GetType().GetMethod("lua_DONTSEE"));
		engine.RegisterFunction("_Do", this, GetType().GetMethod("lua_DO"));
		
		engine.RegisterFunction("_IsLeft", this, GetType().GetMethod("lua_ISLEFT"));
		engine.RegisterFunction("_IsRight", this, GetType().GetMethod("lua_ISRIGHT"));
		engine.RegisterFunction("_IsNotLeft", this, GetType().GetMethod("lua_ISNOTLEFT"));
		engine.RegisterFunction("_IsNotRight", this, GetType().GetMethod("lua_ISNOTRIGHT"));
		
		// Aliases that call the same callbacks as the _Is/_IsNot names above.
		engine.RegisterFunction("_SeeLeft", this, GetType().GetMethod("lua_ISLEFT"));
		engine.RegisterFunction("_SeeRight", this, GetType().GetMethod("lua_ISRIGHT"));
		engine.RegisterFunction("_DontSeeLeft", this, GetType().GetMethod("lua_ISNOTLEFT"));
		engine.RegisterFunction("_DontSeeRight", this, GetType().GetMethod("lua_ISNOTRIGHT"));
		
		engine.RegisterFunction("_Pen", this, GetType().GetMethod("lua_PEN"));
		
		
		// These numbers must match the integers the lua_ callbacks test. Sense and pen constants
		// share one numbering: See(RED) passes 4, and lua_SEE handles it in its s==4 branch, while
		// PenColor(RED) also passes 4 and lua_PEN maps it to COLOR_RED. DOWN and WALL are both 0;
		// the function called decides what the value means.
		engine["NORTH"]=0;
		engine["EAST"]=1;
		engine["SOUTH"]=2;
		engine["WEST"]=3;
		
		engine["LEFT"]=0;
		engine["RIGHT"]=1;
		
		engine["PUT"]=0;
		engine["TAKE"]=1;
		
		engine["WALL"]=0;
		engine["OBSTACLE"]=1;
		
		engine["DOWN"]=0;
		engine["UP"]=1;
		engine["BLACK"]=2;
		engine["WHITE"]=3;
		engine["RED"]=4;
		engine["GREEN"]=5;
		engine["BLUE"]=6;
		engine["CLEAR"]=7;
		

		// RequireComponent guarantees RobotCommands and FileIO sit on this same object.
		commands = GetComponent<RobotCommands>();
	}
	
	
	/// <summary>
	/// Runs every frame, so the error label and state icon follow the program as it advances.
	/// </summary>
	void Update(){
		ShowError();
		
		GlobalEditorData.programState=(string)engine["__state__"];
		
		// Suspended means the program is waiting for a command's animation to finish.
		if(GlobalEditorData.programState=="suspended"){
			programStateIcon.gameObject.active=true;
		}else{
			programStateIcon.gameObject.active=false;
		}
	}
	
	/// <summary>
	/// A suspended program cannot be restarted midway; any other status starts a fresh run.
	/// </summary>
	public void ExecuteScript(){
		if(GlobalEditorData.programState=="suspended"){
			return;
		}
		InitLuaEngine();	
			
		// Resets happen before the script loads, so the program begins from the reset position and
		// scene.
		if(GlobalEditorData.reset_at_home){
			GameObject go = GameObject.FindGameObjectWithTag("Player");
			go.SendMessage("ResetPosition", SendMessageOptions.DontRequireReceiver);
		}
		
		if(GlobalEditorData.reset_scene){
			GlobalEditorData.CleanScene();
		}
			
		// If the file is missing, nothing runs and no error is shown.
		if(System.IO.File.Exists(Application.persistentDataPath+'/'+script_name)){
			file.Load(script_name);
			
			// The order matters: Main and ProgramState must exist before the user code, and the
			// wrappers come last.
			script = script_begin+"\n"+file.data+"\n"+script_extensions;
			
			EvaluateScript(script);
			
			CallFunction("Main");
			
			// Runs Program up to its first wrapper, which issues a command and yields.
			CallFunction("Continue");
			
		} 
	}
	
	/// <summary>
	/// Resumes the coroutine by hand, through the same Continue() the tween callbacks use.
	/// </summary>
	public void ContinueScript(){
		DoStringWithErrorMSG("Continue()");
	}


//==== from here only callback functions ======================
	

	public void lua_MOVE(int step){
		// The sound plays even when cmd_MOVEFORWARD returns early because the robot is busy or
		// blocked. MoveBackward also comes through here with step -1 and is logged as
		// MoveForward().
		NGUITools.PlaySound(sfx_move_robot);
		commands.cmd_MOVEFORWARD(step);
		
		WriteConsole("MoveForward()");
	}

	/// <summary>
	/// A value outside 0 to 3 starts no tween, so no Continue() follows and the program stays
	/// suspended.
	/// </summary>
	public void lua_TURN_TO(int dir){
		NGUITools.PlaySound(sfx_move_robot);
		if(dir==0){ commands.cmd_TURNTO(CompasDirection.NORTH); WriteConsole("TurnTo(NORTH)");}
		if(dir==1){ commands.cmd_TURNTO(CompasDirection.EAST); WriteConsole("TurnTo(EAST)");}
		if(dir==2){ commands.cmd_TURNTO(CompasDirection.SOUTH); WriteConsole("TurnTo(SOUTH)");}
		if(dir==3){ commands.cmd_TURNTO(CompasDirection.WEST); WriteConsole("TurnTo(WEST)");}
	}
	
	/// <summary>
	/// Only 0 and 1 do anything; any other value leaves the program suspended, just as in
	/// lua_TURN_TO.
	/// </summary>
	public void lua_TURN(int dir){
		NGUITools.PlaySound(sfx_move_robot);
		if(dir==0){ commands.cmd_TURN(TurnDirection.LEFT); WriteConsole("Turn(LEFT)");	}
		if(dir==1){ commands.cmd_TURN(TurnDirection.RIGHT);	WriteConsole("Turn(RIGHT)"); }
	}

	/// <summary>
	/// Put and Take play no sound; their resume comes from cmd_DO's crate tween or its own
	/// EnableNextCommand.
	/// </summary>
	public void lua_PUT(){ 
		commands.cmd_DO(DoEvent.PUT); WriteConsole("Put()");
	}
	public void lua_TAKE(){ 
		commands.cmd_DO(DoEvent.TAKE); WriteConsole("Take()");
	}
	public void lua_DO(int d){
		if(d==0){ commands.cmd_DO(DoEvent.PUT); WriteConsole("Do(PUT)"); }
		if(d==1){ commands.cmd_DO(DoEvent.TAKE); WriteConsole("Do(TAKE)"); }
	}
	
	/// <summary>
	/// cmd_SEE starts a short DummyEvent tween, so Continue() comes a frame or more later, after
	/// the global below holds the result the wrapper returns. Values 2, 3 and 7 match no branch,
	/// start no tween and leave the program suspended.
	/// </summary>
	public void lua_SEE(int s){
		NGUITools.PlaySound(sfx_laser_robot);
		if(s==0){ engine["__is_wall__"]=false; bool is_wall = commands.cmd_SEE(SeeEvent.WALL); engine["__is_wall__"]=is_wall;  WriteConsole("See(WALL) = "+is_wall);}
		if(s==1){ engine["__is_obstacle__"]=false; bool is_obstacle = commands.cmd_SEE(SeeEvent.OBSTACLE); engine["__is_obstacle__"]=is_obstacle; WriteConsole("See(OBSTACLE) = "+is_obstacle);}
		if(s==4){ engine["__is_red__"]=false; bool is_red = commands.cmd_SEE(SeeEvent.RED); engine["__is_red__"]=is_red; WriteConsole("See(RED) = "+is_red);}
		if(s==5){ engine["__is_green__"]=false; bool is_green = commands.cmd_SEE(SeeEvent.GREEN); engine["__is_green__"]=is_green; WriteConsole("See(GREEN) = "+is_green);}
		if(s==6){ engine["__is_blue__"]=false; bool is_blue = commands.cmd_SEE(SeeEvent.BLUE); engine["__is_blue__"]=is_blue;  WriteConsole("See(BLUE) = "+is_blue);}
	}
	
	/// <summary>
	/// The negated result is stored under the same global the wrapper reads. For example, with no
	/// wall ahead cmd_SEE gives false, cmd_NOTSEE gives true, and DontSee(WALL) returns true. The
	/// preset value is always replaced by the result.
	/// </summary>
	public void lua_DONTSEE(int s){	
		NGUITools.PlaySound(sfx_laser_robot);
		if(s==0){ engine["__is_wall__"]=true; bool is_wall = commands.cmd_NOTSEE(SeeEvent.WALL); engine["__is_wall__"]=is_wall; WriteConsole("DontSee(WALL) = "+is_wall); }
		if(s==1){ engine["__is_obstacle__"]=true; bool is_obstacle = commands.cmd_NOTSEE(SeeEvent.OBSTACLE); engine["__is_obstacle__"]=is_obstacle;  WriteConsole("DontSee(OBSTACLE) = "+is_obstacle); }
		if(s==4){ engine["__is_red__"]=false; bool is_red = commands.cmd_NOTSEE(SeeEvent.RED); engine["__is_red__"]=is_red; WriteConsole("DontSee(RED) = "+is_red);}
		if(s==5){ engine["__is_green__"]=false; bool is_green = commands.cmd_NOTSEE(SeeEvent.GREEN); engine["__is_green__"]=is_green; WriteConsole("DontSee(GREEN) = "+is_green);}
		if(s==6){ engine["__is_blue__"]=false; bool is_blue = commands.cmd_NOTSEE(SeeEvent.BLUE); engine["__is_blue__"]=is_blue;  WriteConsole("DontSee(BLUE) = "+is_blue);}
	}
	
	
	/// <summary>
	/// cmd_ISLEFT turns the head left and back, so the program resumes only after two exec_delay
	/// tweens.
	/// </summary>
	public void lua_ISLEFT(int s){
		NGUITools.PlaySound(sfx_laser_robot);
		if(s==0){ engine["__is_wall__"]=false; bool is_wall = commands.cmd_ISLEFT(SeeEvent.WALL); engine["__is_wall__"]=is_wall; WriteConsole("IsLeft(WALL) = "+is_wall); }
		if(s==1){ engine["__is_obstacle__"]=false; bool is_obstacle = commands.cmd_ISLEFT(SeeEvent.OBSTACLE); engine["__is_obstacle__"]=is_obstacle; WriteConsole("IsLeft(OBSTACLE) = "+is_obstacle); }
		if(s==4){ engine["__is_red__"]=false; bool is_red = commands.cmd_ISLEFT(SeeEvent.RED); engine["__is_red__"]=is_red; WriteConsole("IsLeft(RED) = "+is_red);}
		if(s==5){ engine["__is_green__"]=false; bool is_green = commands.cmd_ISLEFT(SeeEvent.GREEN); engine["__is_green__"]=is_green; WriteConsole("IsLeft(GREEN) = "+is_green);}
		if(s==6){ engine["__is_blue__"]=false; bool is_blue = commands.cmd_ISLEFT(SeeEvent.BLUE); engine["__is_blue__"]=is_blue;  WriteConsole("IsLeft(BLUE) = "+is_blue);}
	}
	
	public void lua_ISRIGHT(int s){
		NGUITools.PlaySound(sfx_laser_robot);
		if(s==0){ engine["__is_wall__"]=false; bool is_wall = commands.cmd_ISRIGHT(SeeEvent.WALL); engine["__is_wall__"]=is_wall;  WriteConsole("IsRight(WALL) = "+is_wall);}
		if(s==1){ engine["__is_obstacle__"]=false; bool is_obstacle = commands.cmd_ISRIGHT(SeeEvent.OBSTACLE); engine["__is_obstacle__"]=is_obstacle; WriteConsole("IsRight(OBSTACLE) = "+is_obstacle);}
		if(s==4){ engine["__is_red__"]=false; bool is_red = commands.cmd_ISRIGHT(SeeEvent.RED); engine["__is_red__"]=is_red; WriteConsole("IsRight(RED) = "+is_red);}
		if(s==5){ engine["__is_green__"]=false; bool is_green = commands.cmd_ISRIGHT(SeeEvent.GREEN); engine["__is_green__"]=is_green; WriteConsole("IsRight(GREEN) = "+is_green);}
		if(s==6){ engine["__is_blue__"]=false; bool is_blue = commands.cmd_ISRIGHT(SeeEvent.BLUE); engine["__is_blue__"]=is_blue;  WriteConsole("IsRight(BLUE) = "+is_blue);}
	}
	
	
	/// <summary>
	/// Stores the negated side check in the same global, as lua_DONTSEE does.
	/// </summary>
	public void lua_ISNOTLEFT(int s){
		NGUITools.PlaySound(sfx_laser_robot);
		if(s==0){ engine["__is_wall__"]=true; bool is_wall = commands.cmd_ISNOTLEFT(SeeEvent.WALL); engine["__is_wall__"]=is_wall;  WriteConsole("IsNotLeft(WALL) = "+is_wall); }
		if(s==1){ engine["__is_obstacle__"]=true; bool is_obstacle = commands.cmd_ISNOTLEFT(SeeEvent.OBSTACLE); engine["__is_obstacle__"]=is_obstacle;  WriteConsole("IsNotLeft(OBSTACLE) = "+is_obstacle);}
		if(s==4){ engine["__is_red__"]=false; bool is_red = commands.cmd_ISNOTLEFT(SeeEvent.RED); engine["__is_red__"]=is_red; WriteConsole("IsNotLeft(RED) = "+is_red); }
		if(s==5){ engine["__is_green__"]=false; bool is_green = commands.cmd_ISNOTLEFT(SeeEvent.GREEN); engine["__is_green__"]=is_green; WriteConsole("IsNotLeft(GREEN) = "+is_green);}
		if(s==6){ engine["__is_blue__"]=false; bool is_blue = commands.cmd_ISNOTLEFT(SeeEvent.BLUE); engine["__is_blue__"]=is_blue;  WriteConsole("IsNotLeft(BLUE) = "+is_blue);}
	}
	
	public void lua_ISNOTRIGHT(int s){
		NGUITools.PlaySound(sfx_laser_robot);
		if(s==0){ engine["__is_wall__"]=true; bool is_wall = commands.cmd_ISNOTRIGHT(SeeEvent.WALL); engine["__is_wall__"]=is_wall; WriteConsole("IsNotRight(WALL) = "+is_wall); }
		if(s==1){ engine["__is_obstacle__"]=true; bool is_obstacle= commands.cmd_ISNOTRIGHT(SeeEvent.OBSTACLE); engine["__is_obstacle__"]=is_obstacle;  WriteConsole("IsNotRight(OBSTACLE) = "+is_obstacle);}
		if(s==4){ engine["__is_red__"]=false; bool is_red = commands.cmd_ISNOTRIGHT(SeeEvent.RED); engine["__is_red__"]=is_red; WriteConsole("IsNotRight(RED) = "+is_red);}
		if(s==5){ engine["__is_green__"]=false; bool is_green = commands.cmd_ISNOTRIGHT(SeeEvent.GREEN); engine["__is_green__"]=is_green; WriteConsole("IsNotRight(GREEN) = "+is_green);}
		if(s==6){ engine["__is_blue__"]=false; bool is_blue = commands.cmd_ISNOTRIGHT(SeeEvent.BLUE); engine["__is_blue__"]=is_blue;  WriteConsole("IsNotRight(BLUE) = "+is_blue);}
	}
	
	/// <summary>
	/// Each value matches at most one branch, so the order of the checks does not matter; values
	/// above 7 start nothing and leave the program suspended.
	/// </summary>
	public void lua_PEN(int p){
		if(p == 0 ){ commands.cmd_PEN(PaintEvent.PENDOWN); WriteConsole("Pen(DOWN)"); }
		if(p == 1 ){ commands.cmd_PEN(PaintEvent.PENUP); WriteConsole("Pen(UP)");}
		if(p == 2 ){ commands.cmd_PEN(PaintEvent.COLOR_BLACK); WriteConsole("Pen(BLACK)");}
		if(p == 3 ){ commands.cmd_PEN(PaintEvent.COLOR_WHITE); WriteConsole("Pen(WHITE)");}
		if(p == 4 ){ commands.cmd_PEN(PaintEvent.COLOR_RED); WriteConsole("Pen(RED)");}
		if(p == 6 ){ commands.cmd_PEN(PaintEvent.COLOR_BLUE); WriteConsole("Pen(BLUE)");}
		if(p == 5 ){ commands.cmd_PEN(PaintEvent.COLOR_GREEN); WriteConsole("Pen(GREEN)");}
		if(p == 7 ){ commands.cmd_PEN(PaintEvent.COLOR_CLEAR); WriteConsole("Pen(CLEAR)");}
	}


//=== console functions =========================================

	public void ShowError(){
		// The [FF0000]...[-] text is NGUI colour markup. An ErrorType other than these four leaves
		// the earlier text unchanged.
		if(errorConsole!=null){
			if(GlobalEditorData.isError){
				if(GlobalEditorData.ErrorType=="LUA_ERRSYNTAX") errorConsole.text="Info: [FF0000]Syntax ERROR[-]";
				if(GlobalEditorData.ErrorType=="LUA_ERRRUN") errorConsole.text="Info: [FF0000]Runtime ERROR[-]";
				if(GlobalEditorData.ErrorType=="LUA_ERRMEM") errorConsole.text="Info: [FF0000]Memory ERROR[-]";
				if(GlobalEditorData.ErrorType=="LUA_ERRERR") errorConsole.text="Info: [FF0000]Error Handling ERROR[-]";
			}else{
				errorConsole.text= string.Empty;
			}
		}
	}

	public void WriteConsole(string txt){
		if(console != null){
			// While an error is flagged, the error kind replaces the command text.
			if(GlobalEditorData.isError){
				if(GlobalEditorData.ErrorType=="LUA_ERRSYNTAX") console.text="Command: [FF0000]Syntax ERROR[-]";
				if(GlobalEditorData.ErrorType=="LUA_ERRRUN") console.text="Command: [FF0000]Runtime ERROR[-]";
				if(GlobalEditorData.ErrorType=="LUA_ERRMEM") console.text="Command: [FF0000]Memory ERROR[-]";
				if(GlobalEditorData.ErrorType=="LUA_ERRERR") console.text="Command: [FF0000]Error Handling ERROR[-]";
			}else{
				console.text="Command: "+txt;
			}
		}
	}
	
	
	/// <summary>
	/// Matches the list's item text exactly; any other string leaves the speed unchanged.
	/// RobotCommands.Update copies robotSpeed into exec_delay each frame, so the change applies
	/// from the next command.
	/// </summary>
	void OnSelectionChange(string item){
		if(item=="0.25 sec."){ GlobalEditorData.robotSpeed=0.25f; }
		if(item=="0.50 sec."){ GlobalEditorData.robotSpeed=0.5f; }
		if(item=="0.75 sec."){ GlobalEditorData.robotSpeed=0.75f; }
		if(item=="1.00 sec."){ GlobalEditorData.robotSpeed=1; }
	}
	
	/// <summary>
	/// Read by ExecuteScript at the start of the next run, not during one.
	/// </summary>
	void SetResetPosition(bool state){ 
		GlobalEditorData.reset_at_home=state; 
	}
	
	void SetResetScene(bool state){ 
		GlobalEditorData.reset_scene=state; 
	}
	
	void SetCameraOnRobot(bool state){ 
		GlobalEditorData.cb_camera=state; 
	}
}
