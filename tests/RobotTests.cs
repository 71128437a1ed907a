/*
 * Drives the robot's command interpreter end to end through the GameTest helpers. Each test builds
 * a program from command tokens with Run, advances time or clicks buttons with Do, and then checks
 * the robot's transform, the console texts and GlobalEditorData.sceneItems. Waits reads the state
 * icon. It is on while a command runs or the program is blocked, and off once the program has run
 * to its end, so tests assert it before and after clicking btn_continue.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RobotTests : GameTest
{
	static bool Waits() { return Find("state_icon").active; }

	[Fact]
	public void Execute_runs_the_program_one_command_at_a_time()
	{
		// Shortly after the start only the first command has begun: the console names it, but the
		// yaw is still 0.
		Run(0.1f, "MoveForward()", "Right()");
		Assert.Equal("Command: MoveForward()", Text("console"));
		Assert.True(Waits());
		Assert.Equal(0f, Yaw("robot"));
		Do("wait 1.5");
		// Right() is reported as Turn(RIGHT), so the console shows the command in its general form
		// rather than the source token.
		Assert.Equal("Command: Turn(RIGHT)", Text("console"));
		Assert.Equal(new Vector3(0, 0, 1), Position("robot"));
		Assert.Equal(90f, Yaw("robot"));
		Assert.False(Waits());
	}

	[Fact]
	public void Moves_go_one_cell_turn_the_wheels_and_stop_at_a_wall()
	{
		Run(0.3f, "MoveForward()", "MoveBackward()", "MoveBackward()", "MoveForward()", "MoveForward()", "MoveForward()", "MoveForward()",
			"TurnTo(SOUTH)", "MoveBackward()");
		// Mid-move the robot sits between cells, and the back wheel has rotated away from zero.
		Assert.InRange(Position("robot").z, 0.1f, 0.9f);
		Assert.NotEqual(0f, Find("wheel_back_L").transform.eulerAngles.x);
		Do("wait 4");
		// The robot is stuck at z 2 with the program still waiting, so a forward move was stopped
		// before TurnTo(SOUTH) ran.
		Assert.Equal(new Vector3(0, 0, 2), Position("robot"));
		Assert.True(Waits());
		// Backing up looks behind: the wall there stops it.
		Do("click btn_continue", "wait 1.5");
		// The blocked move leaves the robot in place and pauses again rather than being skipped.
		Assert.Equal(new Vector3(0, 0, 2), Position("robot"));
		Assert.True(Waits());
	}

	[Fact]
	public void Turns_end_on_an_exact_yaw()
	{
		// Yaw trace: Left 270, TurnTo(SOUTH) 180, Turn(RIGHT) 270, Right 0, Turn(LEFT) 270,
		// TurnTo(WEST) 270. Exact equality requires each turn to land on its target angle without
		// float drift.
		Run(3, "Left()", "TurnTo(SOUTH)", "Turn(RIGHT)", "Right()", "Turn(LEFT)", "TurnTo(WEST)");
		Assert.Equal(270f, Yaw("robot"));
	}

	[Fact]
	public void Put_raises_a_crate_and_Take_removes_an_obstacle_or_a_wall()
	{
		// Facing north, Put drops a crate at z 1. The two Takes, facing east and then west, remove
		// the obstacle and wall_inner, and Do(PUT) facing south adds the second crate.
		Run(4, "Put()", "Right()", "Take()", "Left()", "Left()", "Do(TAKE)", "Left()", "Do(PUT)");
		var crates = GlobalEditorData.sceneItems;
		Assert.Equal(2, crates.Count);
		// Comparing the ToString forms tolerates small float differences in the drop height.
		Assert.Equal(new Vector3(0, -0.15f, 1).ToString(), crates[0].transform.position.ToString());
		Assert.Equal("OBSTACLE", crates[0].tag);
		Assert.Null(Find("obstacle"));
		Assert.Null(Find("wall_inner"));
		Assert.False(Waits());
	}

	[Fact]
	public void Put_facing_a_wall_waits_and_after_Continue_the_robot_still_moves()
	{
		Run(2, "MoveForward()", "MoveForward()", "Put()", "TurnTo(EAST)", "MoveBackward()");
		Assert.True(Waits());
		// A blocked Put creates nothing and leaves the program waiting.
		Assert.Empty(GlobalEditorData.sceneItems);
		Do("click btn_continue", "wait 1.5");
		// After Continue the rest runs: facing east, MoveBackward goes to x -1.
		Assert.Equal(new Vector3(-1, 0, 2), Position("robot"));
		Assert.False(Waits());
	}

	[Fact]
	public void Looking_ahead_finds_walls_obstacles_and_paint()
	{
		// Four Right() calls would bring the yaw back to where Left() left it, so 270 holds only
		// if either none or all four conditions are true.
		Run(6, "Left()", "if", "See(WALL)", "then", "Right()", "end", "if", "DontSee(OBSTACLE)", "then", "Right()", "end",
			"if", "IsObstacle()", "then", "Right()", "end", "if", "IsNotWall()", "then", "Right()", "end");
		Assert.Equal(270f, Yaw("robot"));
	}

	[Fact]
	public void Looking_aside_turns_the_head_there_and_back()
	{
		Run(0.2f, "if", "SeeLeft(WALL)", "then", "if", "IsRightObstacle()", "then", "Right()", "end", "end",
			"if", "DontSeeLeft(WALL)", "then", "Right()", "end", "if", "IsNotRightWall()", "then", "Right()", "end");
		// While looking aside, the head turns independently of the body.
		Assert.NotEqual(0f, Yaw("robot_head"));
		Do("wait 8");
		// Two Right() calls ran, 0 to 180, and the head has turned back to 0.
		Assert.Equal(180f, Yaw("robot"));
		Assert.Equal(0f, Yaw("robot_head"));
	}

	[Fact]
	public void Moves_with_the_pen_down_paint_tiles_that_See_finds()
	{
		Run(5, "PenColor(RED)", "PenDown()", "MoveForward()", "PenColor(GREEN)", "MoveForward()", "PenUp()",
			"TurnTo(SOUTH)", "if", "See(GREEN)", "then", "Right()", "end", "PenColor(WHITE)", "PenDown()", "MoveForward()");
		var tiles = GlobalEditorData.sceneItems;
		// Each pen-down move paints the cell it leaves in the current color: red, then green at z
		// 1. WHITE gives an Untagged tile.
		Assert.Equal(new[] { "COLOR_RED", "COLOR_GREEN", "Untagged" }, tiles.Select(t => t.tag));
		Assert.Equal(1f, tiles[1].transform.position.z);
		// Facing south from z 2, the cell ahead is the green one, so See(GREEN) turns the robot
		// right, from 180 to 270.
		Assert.Equal(270f, Yaw("robot"));
	}

	[Fact]
	public void PenColor_CLEAR_removes_the_paint_under_the_robot_and_stops_painting()
	{
		Run(4, "PenDown()", "MoveForward()", "MoveBackward()", "PenColor(CLEAR)", "MoveForward()");
		var tiles = Engine.Objects.Where(o => o.name == "paint(Clone)").ToList();
		// The forward move paints z 0 and the backward move paints z 1. CLEAR then removes the
		// tile under the robot at z 0, and the last move paints nothing.
		Assert.Single(tiles);
		Assert.Equal(1f, tiles[0].transform.position.z);
	}

	[Fact]
	public void Continue_resumes_a_program_that_waits()
	{
		Run(2, "MoveForward()", "MoveForward()", "MoveForward()", "Right()");
		Assert.True(Waits());
		// The third forward move is blocked, so Right() has not run yet.
		Assert.Equal(0f, Yaw("robot"));
		Do("click btn_continue", "wait 1");
		Assert.Equal(90f, Yaw("robot"));
		Assert.False(Waits());
	}

	[Fact]
	public void A_syntax_error_in_the_program_shows_in_the_error_console_until_a_good_run()
	{
		string log = Capture(() => Run(0.1f, "if", "MoveForward()"));
		Assert.Equal("Info: [FF0000]Syntax ERROR[-]", Text("error_console"));
		Assert.Contains("ERROR: Syntax error.", log);
		// Clearing the program in the editor and executing again empties the error console.
		Do("click btn_editor", "click cell_0_0", "click btn_clear_all", "click btn_play", "click btn_execute");
		Assert.Equal("", Text("error_console"));
	}

	[Fact]
	public void A_runtime_error_shows_in_the_error_console()
	{
		// MoveForward given an argument fails while the script runs, which reports a runtime
		// error.
		string log = Capture(() => Find("robot").GetComponent<RobotCommandsInterpreter>().EvaluateScript("MoveForward(1)"));
		Do("wait 0.1");
		Assert.Equal("Info: [FF0000]Runtime ERROR[-]", Text("error_console"));
		Assert.Contains("ERROR: LUA_ERRRUN", log);
		// An error inside the program, after a command resumes it.
		File.WriteAllText(Application.persistentDataPath + "/robot_program.lua", "function Program()\nLeft()\nFoo()\nend");
		Do("click btn_execute", "wait 0.2");
		// Execute clears the console, and the error appears only once Left() finishes and Program
		// resumes into Foo().
		Assert.Equal("", Text("error_console"));
		Do("wait 1");
		Assert.Equal("Info: [FF0000]Runtime ERROR[-]", Text("error_console"));
	}

	[Fact]
	public void Log_and_LogError_from_lua_reach_the_log()
	{
		string log = Capture(() => Run(0.1f, "Left()"));
		Assert.Contains("LUA script: ---- ROBOT program START ---- ", log);
		log = Capture(() => Find("robot").GetComponent<RobotCommandsInterpreter>().EvaluateScript("LogError('lost')"));
		Assert.Contains("ERROR: LUA script: lost", log);
	}

	[Fact]
	public void Settings_set_the_speed_and_reset_position_and_scene_on_Execute()
	{
		// The speed setting makes each command take 0.25 s, so after 0.35 s the robot has reached
		// z 1.
		Do("send robot OnSelectionChange 0.25 sec.");
		Run(0.35f, "MoveForward()", "Put()", "Left()");
		Assert.Equal(1f, Position("robot").z);
		Do("wait 1");
		var crate = GlobalEditorData.sceneItems.Single();
		Do("send robot SetResetPosition true", "send robot SetResetScene true", "click btn_execute", "wait 1.5");
		// Unity treats a destroyed object as false, so this checks that the scene reset removed
		// the old crate. The rerun's Put made the one that remains.
		Assert.False(crate);
		Assert.Single(GlobalEditorData.sceneItems);
		Assert.Equal(1f, Position("robot").z);
		Assert.Equal(270f, Yaw("robot"));
		Assert.False(Waits());
	}
}
