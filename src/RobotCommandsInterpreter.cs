using UnityEngine;

using KopiLua;
using LuaInterface;

/// <summary>
/// Lua engine placed on the robot; the Continue() calls in RobotCommands go to it.
/// </summary>
public partial class RobotCommandsInterpreter : LuaEngine {
}
