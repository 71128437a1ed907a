using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// Editor state shared by the buttons and the robot: the windows, the source grid of symbols, the
/// selected cell and slot, play mode and the options. Placed once in the scene; it fills the
/// windows and a new grid when it wakes.
/// </summary>
public class GlobalEditorData : MonoBehaviour {
	public GameObject window_source;
	public GameObject window_commands;
	public GameObject window_lua;
	public GameObject window_slots;
	public GameObject window_option;
	public GameObject window_tools;
	public int rows = 8;
	public int columns = 6;

	public static GameObject Window_SOURCE;
	public static GameObject Window_COMMANDS;
	public static GameObject Window_LUA;
	public static GameObject Window_SLOTS;
	public static GameObject Window_Option;
	public static GameObject Window_TOOLS;

	// Each cell holds the Lua text of its symbol, or null when empty.
	public static string[,] source = new string[0, 0];
	public static int selected_row;
	public static int selected_column;
	private static Stack<string[,]> history = new Stack<string[,]>();
	public static ButtonEvent_Slot selected_slot;

	public static bool PlayModeOn;
	public static bool isError;
	public static string ErrorType = string.Empty;
	public static string programState;
	public static float robotSpeed = 0.5f;
	public static bool reset_at_home;
	public static bool reset_scene;
	public static bool cb_camera;
	public static List<GameObject> sceneItems = new List<GameObject>();

	void Awake () {
		Window_SOURCE = window_source;
		Window_COMMANDS = window_commands;
		Window_LUA = window_lua;
		Window_SLOTS = window_slots;
		Window_Option = window_option;
		Window_TOOLS = window_tools;
		source = new string[rows, columns];
		history.Clear();
		sceneItems.Clear();
		PlayModeOn = isError = reset_at_home = reset_scene = cb_camera = false;
		ErrorType = string.Empty;
		robotSpeed = 0.5f;
	}

	//=== source grid ================================================

	public static string ConvertSymbolsToLua(){
		return ToLua(source);
	}

	private static string ToLua(string[,] grid){
		string lua = "function Program()\n";
		for(int r = 0; r < grid.GetLength(0); r++){
			string line = string.Join(" ", Enumerable.Range(0, grid.GetLength(1)).Select(c => grid[r, c]).Where(s => !string.IsNullOrEmpty(s)));
			if(line != string.Empty) lua += line + "\n";
		}
		return lua + "end";
	}

	// Every change keeps the grid as it was, for UndoSource.
	private static void Keep(){
		history.Push((string[,])source.Clone());
	}

	public static void PutSymbol(string symbol){
		Keep();
		source[selected_row, selected_column] = symbol;
	}

	public static void ClearSourceCell(){
		Keep();
		source[selected_row, selected_column] = null;
	}

	public static void ClearRowsSourceCell(){
		Keep();
		for(int c = 0; c < source.GetLength(1); c++) source[selected_row, c] = null;
	}

	public static void ClearColumnsSourceCell(){
		Keep();
		for(int r = 0; r < source.GetLength(0); r++) source[r, selected_column] = null;
	}

	public static void ClearAllSourceCell(){
		Keep();
		source = new string[source.GetLength(0), source.GetLength(1)];
	}

	// The rows below move up and an empty row comes in last.
	public static void MinusRowSource(){
		Keep();
		int rows = source.GetLength(0);
		for(int r = selected_row; r < rows; r++)
			for(int c = 0; c < source.GetLength(1); c++)
				source[r, c] = r + 1 < rows ? source[r + 1, c] : null;
	}

	public static void MinusColumnSource(){
		Keep();
		int columns = source.GetLength(1);
		for(int c = selected_column; c < columns; c++)
			for(int r = 0; r < source.GetLength(0); r++)
				source[r, c] = c + 1 < columns ? source[r, c + 1] : null;
	}

	public static void UndoSource(){
		if(history.Count > 0) source = history.Pop();
	}

	//=== slots ======================================================

	public static void SaveToFile(string filename){
		XElement xml = new XElement("source", new XAttribute("rows", source.GetLength(0)), new XAttribute("columns", source.GetLength(1)));
		for(int r = 0; r < source.GetLength(0); r++)
			for(int c = 0; c < source.GetLength(1); c++)
				if(source[r, c] != null) xml.Add(new XElement("cell", new XAttribute("row", r), new XAttribute("column", c), source[r, c]));
		xml.Save(Application.persistentDataPath + "/" + filename);
	}

	// name is the bare slot name; its file is name + ".xml".
	public static string LoadLuaPreview(string name){
		string path = Application.persistentDataPath + "/" + name + ".xml";
		if(!File.Exists(path)) return string.Empty;
		XElement xml = XElement.Load(path);
		string[,] grid = new string[(int)xml.Attribute("rows"), (int)xml.Attribute("columns")];
		foreach(XElement cell in xml.Elements("cell")) grid[(int)cell.Attribute("row"), (int)cell.Attribute("column")] = cell.Value;
		return ToLua(grid);
	}

	//=== play mode ==================================================

	public static void HideEditor(){
		PlayModeOn = true;
		foreach(GameObject window in new[] { Window_SOURCE, Window_COMMANDS, Window_LUA, Window_SLOTS, Window_Option, Window_TOOLS })
			NGUITools.SetActive(window, false);
	}

	public static void ShowEditor(){
		PlayModeOn = false;
		NGUITools.SetActive(Window_SOURCE, true);
	}

	// Removes the crates and paint the robot built.
	public static void CleanScene(){
		foreach(GameObject item in sceneItems) Destroy(item);
		sceneItems.Clear();
	}
}
