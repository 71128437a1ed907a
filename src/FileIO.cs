/*
 * Reads text into the public data field and writes that field back out. STREAMMODE picks where the
 * text comes from: Application.dataPath, Application.persistentDataPath, or url through a WWW
 * coroutine. Local loads finish before Load returns. A SERVER load only finishes later, so callers
 * poll IsLoaded. Save writes whatever data holds at the time of the call, and in SERVER mode it
 * does nothing.
 */
using UnityEngine;
using System.Collections;
using System.IO;


public class FileIO : MonoBehaviour {
	public string filename="undefined";
	public string url = "http://files.example";
	/// <summary>
	/// Holds the text of the last successful load, and is also the source that Save writes.
	/// </summary>
	public string data="undefined";
	public STREAMMODE streamMode;
	/// <summary>
	/// Set by each load that finishes. It is not reset when a new Load starts, so IsLoaded can
	/// report the previous load's result until a SERVER request ends.
	/// </summary>
	private bool isDone;
	

	// Use this for initialization
	void Start () {
		
	
	}
	

	/// <summary>
	/// Waits for the request to finish. On error, data keeps its old text and isDone becomes false.
	/// </summary>
	private IEnumerator LoadFileCo(string filename){
		WWW www = new WWW (filename);
		yield return www;

		if (www.error == null) {
			data = www.text;
			isDone=true;
		} else {
			isDone=false;
		}
	}

	/// <summary>
	/// The parameter, not the filename field, names the file. In both local modes a missing file
	/// throws out of Load.
	/// </summary>
	public void Load(string filename){
		string path = string.Empty;
		if (streamMode == STREAMMODE.STREAMING_ASSETS) { 
			path = Application.dataPath+"/"+filename;

			// A missing file throws.
			StreamReader reader = new StreamReader(path);
			data=reader.ReadToEnd();
			reader.Close();
			
			Debug.Log("Loading: "+path);
			// Content that is exactly the text "undefined" counts as not loaded. Any other
			// content, even an empty file, sets isDone to true.
			if(data=="undefined"){
				isDone=false;	
			} else{
				isDone=true;
			}
			
		}
		if (streamMode == STREAMMODE.PERSISTENT_DATA) { 
			path = Application.persistentDataPath+"/"+filename;

			StreamReader reader = new StreamReader(path);
			data=reader.ReadToEnd();
			reader.Close();
			
			Debug.Log("Loading: "+path);
			if(data=="undefined"){
				isDone=false;	
			} else{
				isDone=true;
			}
			
		}
		
		// Starts the request and returns at once. IsLoaded becomes true only once the coroutine
		// has set isDone.
		if (streamMode == STREAMMODE.SERVER) {
			path = url + "/" + filename;
			StartCoroutine(LoadFileCo(url + "/" + filename));
			Debug.Log("Loading: " + path);
		}
	}
	
	/// <summary>
	/// File.CreateText replaces any existing file. WriteLine adds a line terminator, so a later
	/// Load returns data followed by a newline. Load does no decryption, so text saved with crypted
	/// set comes back exactly as it was written.
	/// </summary>
	public void Save(string filename, bool crypted){
		
		string path = string.Empty; 
		
		if(streamMode == STREAMMODE.STREAMING_ASSETS){
			path = Application.dataPath+"/"+filename;
			
			StreamWriter writer = null; 

			// create the file
			writer = File.CreateText(path); 

			// check if file was created correctly
			if (writer == null) { 
				Debug.LogWarning("FileIO::Save() opening file for writing failed: " + path); 
			} 

			// encrypt save data if requested
			if(crypted)
				writer.WriteLine(Crypter.Encrypt(data)); 
			else
				writer.WriteLine(data);
			
			// close 
			writer.Close(); 
		}
		
		if(streamMode == STREAMMODE.PERSISTENT_DATA){
			path = Application.persistentDataPath+"/"+filename;
			
			StreamWriter writer = null; 

			// create the file
			writer = File.CreateText(path); 

			// check if file was created correctly
			if (writer == null) { 
				Debug.LogWarning("FileIO::Save() opening file for writing failed: " + path); 
			} 

			// encrypt save data if requested
			if(crypted)
				writer.WriteLine(Crypter.Encrypt(data)); 
			else
				writer.WriteLine(data);
			
			// close 
			writer.Close(); 
		}
	}
	
	public bool IsLoaded(){
		return isDone;
	}
}

/// <summary>
/// Selects the base location used by both Load and Save.
/// </summary>
public enum STREAMMODE { STREAMING_ASSETS, PERSISTENT_DATA, SERVER }
