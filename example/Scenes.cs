// The host's part of the scenes that the game loads by name, built from code; art is blank.
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder is stored in Engine.Scenes and run by Application.LoadLevel after the previous
/// scene's objects are destroyed.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Holds 72 symbols: 28 written out, then generated calls, paired in order. For example, "See"
	/// with "RED" gives "See(RED)", and the six See forms each take all five targets. FullScene
	/// makes one button named by each symbol's text, which is how a test can click See(RED).
	/// </summary>
	public static readonly string[] Symbols = new[] {
		"MoveForward()", "MoveBackward()", "Left()", "Right()", "Put()", "Take()", "PenDown()", "PenUp()",
		"IsWall()", "IsNotWall()", "IsObstacle()", "IsNotObstacle()", "IsLeftWall()", "IsLeftObstacle()",
		"IsNotLeftWall()", "IsNotLeftObstacle()", "IsRightWall()", "IsRightObstacle()", "IsNotRightWall()",
		"IsNotRightObstacle()", "Continue()", "if", "then", "else", "while", "do", "end", "not" }
		.Concat(new[] { "NORTH", "EAST", "SOUTH", "WEST" }.Select(d => "TurnTo(" + d + ")"))
		.Concat(new[] { "LEFT", "RIGHT" }.Select(d => "Turn(" + d + ")"))
		.Concat(new[] { "PUT", "TAKE" }.Select(d => "Do(" + d + ")"))
		.Concat(new[] { "BLACK", "WHITE", "RED", "GREEN", "BLUE", "CLEAR" }.Select(c => "PenColor(" + c + ")"))
		.Concat(new[] { "See", "DontSee", "SeeLeft", "SeeRight", "DontSeeLeft", "DontSeeRight" }
			.SelectMany(f => new[] { "WALL", "OBSTACLE", "RED", "GREEN", "BLUE" }.Select(s => f + "(" + s + ")")))
		.ToArray();

	/// <summary>
	/// Must run before any Application.LoadLevel, because its Engine.Scenes[name] lookup throws
	/// KeyNotFoundException for a name that was never registered.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["splash"] = () => Obj("splash").AddComponent<Wait_3_seconds>().scene_name = "title";
		Engine.Scenes["title"] = () => Obj("tap_to_play").AddComponent<TapToPlay>();
		Engine.Scenes["full_scene"] = FullScene;
	}

	/// <summary>
	/// Positions are world coordinates whether or not a parent is given. A null parent leaves the
	/// object at the root.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		var label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// A hidden window's children count as inactive, so Engine.Frame skips them (no Awake, Start or
	/// Update) and Physics ignores their colliders until the window is shown.
	/// </summary>
	static GameObject Window(string name, bool shown)
	{
		var window = Obj(name);
		window.active = shown;
		return window;
	}

	/// <summary>
	/// The coordinates come in the order x, z, then y, to place objects on the ground grid. For
	/// example, Solid("w", "WALL", 2, 0) sits at (2, 0, 0), and the collider lifted by 0.5 makes
	/// its 1-unit box span (1.5, 0, -0.5) to (2.5, 1, 0.5).
	/// </summary>
	static GameObject Solid(string name, string tag, float x, float z, float y = 0, GameObject parent = null)
	{
		var go = Obj(name, parent, x, y, z);
		go.tag = tag;
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>().center = new Vector3(0, 0.5f, 0);
		return go;
	}

	static void FullScene()
	{
		// The world: walls on the border of a 7x7 grid of 1-unit cells, a wall and an obstacle beside the spawn.
		for (int x = -3; x <= 3; x++)
			for (int z = -3; z <= 3; z++)
				if (x == -3 || x == 3 || z == -3 || z == 3) Solid("wall_" + x + "_" + z, "WALL", x, z);
		// The border loop above leaves 24 walls: the cells with x or z at ±3, out of 49. These two
		// solids sit one cell either side of the origin on x.
		Solid("wall_inner", "WALL", -1, 0);
		Solid("obstacle", "OBSTACLE", 1, 0);

		// The crate and paint templates sit under an inactive parent, which keeps them out of
		// collisions and raycasts while RobotCommands holds them.
		var prefabs = Window("prefabs", false);
		var crate = Solid("crate", "OBSTACLE", 0, 0, 0, prefabs);
		var paint = Solid("paint", "Untagged", 0, 0, 0, prefabs);
		paint.GetComponent<Collider>().center = new Vector3(0, 0.4f, 0);
		paint.GetComponent<Collider>().size = new Vector3(1, 0.8f, 1);

		var robot = Obj("robot");
		robot.tag = "Player";
		// The robot's box is 0.6 wide on x and z and spans y 0 to 2 around the origin.
		var col = robot.AddComponent<Collider>();
		col.center = new Vector3(0, 1, 0);
		col.size = new Vector3(0.6f, 2, 0.6f);
		var interpreter = robot.AddComponent<RobotCommandsInterpreter>();
		interpreter.script_name = "robot_program.lua";
		// No RobotCommands is added here, so commands is non-null only if adding
		// RobotCommandsInterpreter brings one. The stub's AddComponent adds RequireComponent
		// types, and GetComponent also matches subclasses.
		var commands = robot.GetComponent<RobotCommands>();
		commands.obstacle = crate;
		commands.colorPlane = paint;
		commands.spawnPoint = Obj("spawn").transform;
		commands.robot_head = Obj("robot_head", robot, 0, 1.5f);
		commands.wheel_back_L = Obj("wheel_back_L", robot);
		commands.wheel_back_R = Obj("wheel_back_R", robot);
		commands.wheel_front_L = Obj("wheel_front_L", robot);
		commands.wheel_front_R = Obj("wheel_front_R", robot);

		var fence = Obj("fence", null, 0, 0, -2.5f);
		fence.transform.eulerAngles = new Vector3(-90, 0, 0);
		// The trigger's default 1-unit box around z = -2 spans z -2.5 to -1.5, x -0.5 to 0.5 and y
		// -0.5 to 0.5. The robot's box (y 0 to 2) enters it once the robot reaches that band.
		var trigger = Obj("fence_trigger", null, 0, 0, -2);
		trigger.AddComponent<Collider>().isTrigger = true;
		trigger.AddComponent<Fence_tween>().fence = fence;

		Obj("arrow_point", null, 2, 2, 2).AddComponent<Arrow_point>();
		Obj("arrow_left", null, -2, 2, 2).AddComponent<Arrow_point_left>();
		Obj("arrow_right", null, 2, 2, -2).AddComponent<Arrow_point_right>();
		var item = Obj("item_rotate", null, -2, 0, 2).AddComponent<item_rotate>();
		item.rotation = new Vector3(0, 90, 0);
		item.time = 2;
		item.atEndEvent = RotateEventMode.NOTHING;

		var orbit = Add<MouseOrbitImproved>("camera");
		orbit.scrolbar_zoom = Add<UIScrollBar>("scroll_zoom");
		orbit.scrolbar_Y_rotate = Add<UIScrollBar>("scroll_y");
		orbit.scrolbar_X_rotate = Add<UIScrollBar>("scroll_x");
		orbit.targetPlayer = robot.transform;
		orbit.targetCamera = Obj("camera_target", null, 0, 0, 1.5f).transform;

		// Play mode.
		Add<ButtonEvent_Execute>("btn_execute").robot = robot;
		Add<ButtonEvent_Continue>("btn_continue").robot = robot;
		Add<Buttonevent_Editor>("btn_editor");
		interpreter.console = Label("console", null);
		interpreter.errorConsole = Label("error_console", null);
		interpreter.programStateIcon = Add<UISprite>("state_icon");
		Add<CloseApp>("app");

		// The editor and its windows.
		var data = Add<GlobalEditorData>("editor");
		var source = data.window_source = Window("window_source", true);
		var commandsWindow = data.window_commands = Window("window_commands", false);
		var lua = data.window_lua = Window("window_lua", false);
		var slots = data.window_slots = Window("window_slots", false);
		var tools = data.window_tools = Window("window_tools", false);
		var option = data.window_option = Window("window_option", true);

		// rows and columns are read right after AddComponent, before Awake runs on the next
		// Engine.Frame, so only their field initializers count here.
		for (int r = 0; r < data.rows; r++)
			for (int c = 0; c < data.columns; c++)
			{
				// Names follow cell_row_column, so cell_1_2 is row 1, column 2. The cell's text
				// label is on the same object.
				var cell = Add<ButtonEvent_SourceCell>("cell_" + r + "_" + c, source);
				cell.row = r;
				cell.column = c;
				cell.label = cell.gameObject.AddComponent<UILabel>();
			}
		Add<ButtonEvent_Check>("btn_check", source).lua_code = Label("lbl_lua", lua);
		Add<ButtonEvent_Play>("btn_play", source).robot = robot;
		Add<ButtonEvent_Save>("btn_save", source);
		Add<ButtonEvent_Undo>("btn_undo", source);
		Add<ButtonEvent_Exit>("btn_exit", source);
		var slotInfo = Label("lbl_slot_info", slots);
		var savedFile = Add<ButtonEvent_lbl_saved_file>("btn_saved_file", source);
		savedFile.source_lbl = slotInfo;
		// SendMessage hands the label to any SetTextTargetField method on that object. If there is
		// no receiver, the stub only logs an error.
		savedFile.SendMessage("SetTextTargetField", Label("lbl_saved_file", source));

		foreach (var symbol in Symbols) Add<ButtonEvent_Symbol>(symbol, commandsWindow).symbol = symbol;
		Add<ButtonEvent_Back>("btn_back_commands", commandsWindow);
		Add<ButtonEvent_Back>("btn_back", lua);

		Add<ButtonEvent_clear_cell>("btn_clear_cell", tools);
		Add<ButtonEvent_clean_row>("btn_clear_row", tools);
		Add<ButtonEvent_clean_column>("btn_clear_column", tools);
		Add<ButtonEvent_clear_all>("btn_clear_all", tools);
		Add<ButtonEvent_minus_row>("btn_minus_row", tools);
		Add<ButtonEvent_minus_column>("btn_minus_column", tools);

		var cursor = Add<UISprite>("slot_cursor", slots);
		var slotLua = Label("lbl_slot_lua", slots);
		// The three slots sit at x = 1, 2 and 3 and share one cursor and both labels. The slot
		// test checks that the cursor takes the clicked slot's x.
		for (int i = 1; i <= 3; i++)
		{
			var slot = Add<ButtonEvent_Slot>("slot" + i, slots);
			slot.transform.position = new Vector3(i, 0, 0);
			slot.cursor = cursor;
			slot.infoLabel = slotInfo;
			slot.luaLabel = slotLua;
			slot.icon = slot.gameObject.AddComponent<UISprite>();
		}
		Add<ButtonEvent_Save_SlotsWindow>("btn_slot_save", slots).prev_lua = slotLua;
		Add<ButtonEvent_Clen_SlotsWindow>("btn_slot_clean", slots);
		Add<ButtonEvent_Cancel_SlotsWindow>("btn_slot_cancel", slots);

		Add<ButtonEvent_OptionClose>("btn_option_close", option);
	}
}
