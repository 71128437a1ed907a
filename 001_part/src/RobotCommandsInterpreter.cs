using UnityEngine;

using KopiLua;
using LuaInterface;

/// <summary>
/// Lua engine placed on the robot; the Continue() calls in RobotCommands go to it.
/// </summary>
public class RobotCommandsInterpreter : LuaEngine {
	
	public void Start(){
	}
	
	public override void Update () {
		
		base.Update();
	}
}
