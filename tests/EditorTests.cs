/*
 * Drives the full_scene editor through its buttons and keys. The tests assert grid contents,
 * window visibility, generated Lua, slot files and the quit flag. Two further cases run the built
 * host as a child process and check how it ends.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class EditorTests : GameTest
{
	/// <summary>
	/// Reads the top-left corner of the grid row by row, joined by bars: [0,0]|[0,1]|[1,0]|[1,1].
	/// An empty grid reads "|||".
	/// </summary>
	static string Cells()
	{
		var s = GlobalEditorData.source;
		return s[0, 0] + "|" + s[0, 1] + "|" + s[1, 0] + "|" + s[1, 1];
	}

	[Fact]
	public void Compose_puts_the_picked_symbol_in_the_selected_cell()
	{
		Do("click cell_1_2");
		Assert.True(Find("window_commands").active);
		Assert.False(Find("window_source").active);
		Do("click See(RED)");
		Assert.Equal("See(RED)", Text("cell_1_2"));
		Assert.True(Find("window_source").active);
		Assert.False(Find("window_commands").active);
	}

	[Fact]
	public void Check_shows_the_grid_as_lua_and_back_returns()
	{
		// Row 0's three cells become the single line "while IsNotWall() do", and rows 1 and 2 the
		// next lines, all wrapped in function Program() and end.
		Do("click cell_0_0", "click while", "click cell_0_1", "click IsNotWall()", "click cell_0_2", "click do",
			"click cell_1_0", "click MoveForward()", "click cell_2_0", "click end", "click btn_check");
		Assert.Equal("function Program()\nwhile IsNotWall() do\nMoveForward()\nend\nend", Text("lbl_lua"));
		Assert.True(Find("window_lua").activeInHierarchy);
		Assert.False(Find("window_source").active);
		Do("click btn_back");
		Assert.True(Find("window_source").active);
		Assert.False(Find("window_lua").active);
	}

	[Theory]
	[InlineData("btn_clear_cell", "|Right()|Put()|Take()")]
	[InlineData("btn_clear_row", "||Put()|Take()")]
	[InlineData("btn_clear_column", "|Right()||Take()")]
	[InlineData("btn_clear_all", "|||")]
	[InlineData("btn_minus_row", "Put()|Take()||")]
	[InlineData("btn_minus_column", "Right()||Take()|")]
	public void Tools_change_the_grid_at_the_selected_cell_and_close(string tool, string cells)
	{
		// Clicking the already filled cell_0_0 opens the tools window instead of the commands.
		// minus_row drops row 0 so row 1 moves up, while clear_row only empties it.
		Do("click cell_0_0", "click Left()", "click cell_0_1", "click Right()", "click cell_1_0", "click Put()",
			"click cell_1_1", "click Take()", "click cell_0_0");
		Assert.True(Find("window_tools").active);
		Do("click " + tool);
		Assert.Equal(cells, Cells());
		Assert.False(Find("window_tools").active);
	}

	[Fact]
	public void Undo_takes_back_the_last_change_each_time()
	{
		// Three changes (two placements and a row clear) are undone one by one. A fourth undo
		// leaves the empty grid as it is.
		Do("click cell_0_0", "click Left()", "click cell_0_1", "click Right()", "click cell_0_0", "click btn_clear_row");
		Do("click btn_undo");
		Assert.Equal("Left()|Right()||", Cells());
		Do("click btn_undo");
		Assert.Equal("Left()|||", Cells());
		Do("click btn_undo", "click btn_undo");
		Assert.Equal("|||", Cells());
	}

	[Fact]
	public void Slots_save_preview_clean_and_cancel()
	{
		// Saving fills slot2's icon and the preview shows the saved Lua. An empty slot previews as
		// "", and clean deletes slot2.xml and empties the icon.
		Do("click cell_0_0", "click PenDown()", "click btn_save");
		Assert.True(Find("window_slots").active);
		Assert.Equal("SLOT_empty", Find("slot2").GetComponent<UISprite>().spriteName);
		Do("click slot2");
		Assert.Equal("SLOT name: slot2", Text("lbl_slot_info"));
		Assert.Equal(Position("slot2").x, Position("slot_cursor").x);
		Do("click btn_slot_save");
		Assert.Equal("function Program()\nPenDown()\nend", Text("lbl_slot_lua"));
		Assert.True(Find("window_source").active);
		Do("click cell_0_0", "click btn_clear_all", "click btn_save");
		Assert.Equal("SLOT_fill", Find("slot2").GetComponent<UISprite>().spriteName);
		Do("click slot1");
		Assert.Equal("", Text("lbl_slot_lua"));
		Do("click slot2");
		Assert.Equal("function Program()\nPenDown()\nend", Text("lbl_slot_lua"));
		Do("click btn_slot_clean");
		Assert.False(File.Exists(Application.persistentDataPath + "/slot2.xml"));
		Assert.Equal("SLOT_empty", Find("slot2").GetComponent<UISprite>().spriteName);
		Do("click btn_slot_cancel");
		Assert.True(Find("window_source").active);
		Assert.False(Find("window_slots").active);
	}

	[Fact]
	public void Play_hands_the_lua_to_the_robot_and_Editor_or_Escape_return()
	{
		// The file's Lua ends with a newline, unlike the lbl_lua text. Escape in play mode returns
		// to the editor without requesting a quit.
		Do("click cell_0_0", "click Right()", "click btn_play");
		Assert.True(GlobalEditorData.PlayModeOn);
		Assert.False(Find("window_source").active);
		Assert.False(Find("window_option").active);
		Assert.Equal("function Program()\nRight()\nend\n", File.ReadAllText(Application.persistentDataPath + "/robot_program.lua"));
		Do("click btn_editor");
		Assert.False(GlobalEditorData.PlayModeOn);
		Assert.True(Find("window_source").active);
		Do("click btn_play", "key Escape");
		Assert.False(GlobalEditorData.PlayModeOn);
		Assert.True(Find("window_source").active);
		Assert.False(Engine.QuitRequested);
	}

	[Fact]
	public void Home_cancels_a_pending_quit()
	{
		// KeyUp must come before Frame, because Frame clears the released keys at its end.
		Application.Quit();
		Engine.KeyUp(KeyCode.Home);
		Engine.Frame();
		Assert.False(Engine.QuitRequested);
	}

	[Theory]
	[InlineData("key Escape")]
	[InlineData("click btn_exit")]
	public void Escape_in_the_editor_and_Exit_end_the_program(string line)
	{
		// Runs the built host in a child process that reads commands from standard input.
		// ROBOT_GAME_HOME points it at the test's Home, so its files go there. ReadToEnd returns
		// once the host closes its output, and WaitForExit allows 30 seconds.
		var start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location)
			{ RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["ROBOT_GAME_HOME"] = Home;
		var host = Process.Start(start);
		host.StandardInput.Write("wait 3.5\nclick tap_to_play\n" + line + "\nshow robot\n");
		string output = host.StandardOutput.ReadToEnd();
		Assert.True(host.WaitForExit(30000));
		Assert.Contains("LUA ENGINE started", output);
		Assert.DoesNotContain("robot active", output);
	}

	[Fact]
	public void OptionClose_hides_the_options_window()
	{
		Do("click btn_option_close");
		Assert.False(Find("window_option").active);
	}

	[Fact]
	public void Saved_file_label_copies_its_source_label()
	{
		// The saved-file button copies the slot-info label, which clicking slot3 filled, into
		// lbl_saved_file.
		Do("click btn_save", "click slot3", "click btn_slot_cancel", "click btn_saved_file");
		Assert.Equal("SLOT name: slot3", Text("lbl_saved_file"));
	}
}
