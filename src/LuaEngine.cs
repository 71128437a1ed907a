/*
 * Wraps a LuaInterface interpreter in a Unity component. Initialize creates the interpreter and
 * exposes two logging methods to scripts. EvaluateScript, DoStringWithErrorMSG and CallFunction
 * then run Lua code and set the shared GlobalEditorData.isError flag after each run. On a
 * LuaException they build a message from the error status plus a Lua traceback and write it to the
 * Unity error log. Initialize must run before any of them, because engine is null until then.
 */
using UnityEngine;
using LuaInterface;

public class LuaEngine : MonoBehaviour 
{
    /// <summary>
    /// Null until Initialize assigns it; it is public, so other components can reach the
    /// interpreter directly.
    /// </summary>
    public Lua engine;

    void Start () 
    {
	}
	
	void Update () 
    {
	}

    public void Initialize()
    {

        engine = new Lua();

        // GetMethod finds public methods by exact name, so lua_log and lua_logerror must stay
        // public and keep these names; scripts then call them as Log("text") and LogError("text").
        engine.RegisterFunction("Log", this, GetType().GetMethod("lua_log"));
        engine.RegisterFunction("LogError", this, GetType().GetMethod("lua_logerror"));

        Debug.Log("LUA ENGINE started");
    }

    /// <summary>
    /// Runs a whole script chunk; on success both the flag and ErrorType are cleared.
    /// </summary>
    public void EvaluateScript(string script)
    {
        try
        {
            engine.DoString(script);
            GlobalEditorData.isError = false;
            GlobalEditorData.ErrorType = string.Empty;
        }
        catch (KopiLua.Lua.LuaException error)
        {
            GlobalEditorData.isError = true;

            string str = string.Empty;

            // The status picks the header line and ErrorType; a status outside these four leaves
            // str empty and ErrorType at its previous value, while isError is still set to true.
            if (error.c.status == KopiLua.Lua.LUA_ERRSYNTAX)
            {
                str += "Syntax error.\n\n";
                GlobalEditorData.ErrorType = "LUA_ERRSYNTAX";
            }
            else if (error.c.status == KopiLua.Lua.LUA_ERRRUN)
            {
                str += "LUA_ERRRUN\n\n";
                GlobalEditorData.ErrorType = "LUA_ERRRUN";
            }
            else if (error.c.status == KopiLua.Lua.LUA_ERRMEM)
            {
                str += "LUA_ERRMEM\n\n";
                GlobalEditorData.ErrorType = "LUA_ERRMEM";
            }
            else if (error.c.status == KopiLua.Lua.LUA_ERRERR)
            {
                str += "Error in error handling.\n\n";
                GlobalEditorData.ErrorType = "LUA_ERRERR";

            }

            // The traceback is produced by running a second chunk and read back through the global
            // err, which overwrites any script variable of that name.
            engine.DoString("err = debug.traceback()");
            str += engine.GetString("err") + "\n";
            Debug.LogError(str);
        }
    }

    /// <summary>
    /// Same flow as EvaluateScript, except that success leaves ErrorType unchanged and a failure
    /// also logs a separator line.
    /// </summary>
    public void DoStringWithErrorMSG(string line)
    {
        try
        {
            engine.DoString(line);
            GlobalEditorData.isError = false;
        }
        catch (KopiLua.Lua.LuaException error)
        {
            GlobalEditorData.isError = true;

            string str = string.Empty;

            if (error.c.status == KopiLua.Lua.LUA_ERRSYNTAX)
            {
                str += "Syntax error.\n\n";
                GlobalEditorData.ErrorType = "LUA_ERRSYNTAX";
            }
            else if (error.c.status == KopiLua.Lua.LUA_ERRRUN)
            {
                str += "LUA_ERRRUN\n\n";
                GlobalEditorData.ErrorType = "LUA_ERRRUN";
            }
            else if (error.c.status == KopiLua.Lua.LUA_ERRMEM)
            {
                str += "LUA_ERRMEM\n\n";
                GlobalEditorData.ErrorType = "LUA_ERRMEM";
            }
            else if (error.c.status == KopiLua.Lua.LUA_ERRERR)
            {
                str += "Error in error handling.\n\n";
                GlobalEditorData.ErrorType = "LUA_ERRERR";

            }

            engine.DoString("err = debug.traceback()");
            str += engine.GetString("err") + "\n";
            Debug.LogError(str);
            Debug.Log("------------------------");
        }
    }

    /// <summary>
    /// Looks up a global Lua function by name and calls it with no arguments, discarding any return
    /// values.
    /// </summary>
    public void CallFunction(string fnc_name)
    {
      
        Debug.Log("LUA Engine call external function: " + fnc_name);
        try
        {
            // A LuaException raised by this lookup is handled by the outer catch, which has the
            // same reporting as the inner one.
            LuaFunction fnc = engine.GetFunction(fnc_name);
            
            // A missing function is only logged; isError and ErrorType keep their previous values.
            if (null != fnc)
            {
                Debug.Log("LUA engine: CallFunction(" + fnc_name + ") in script");
                
                // Errors thrown while the function body runs are caught here, so the outer catch
                // only sees failures from the lookup itself.
                try
                {
                    fnc.Call();

                    GlobalEditorData.isError = false;

                    GlobalEditorData.ErrorType = string.Empty;
                }
                catch (KopiLua.Lua.LuaException error)
                {
                    GlobalEditorData.isError = true;

                    string str = string.Empty;

                    if (error.c.status == KopiLua.Lua.LUA_ERRSYNTAX)
                    {
                        str += "Syntax error.\n\n";
                        GlobalEditorData.ErrorType = "LUA_ERRSYNTAX";
                    }
                    else if (error.c.status == KopiLua.Lua.LUA_ERRRUN)
                    {
                        str += "LUA_ERRRUN\n\n";
                        GlobalEditorData.ErrorType = "LUA_ERRRUN";
                    }
                    else if (error.c.status == KopiLua.Lua.LUA_ERRMEM)
                    {
                        str += "LUA_ERRMEM\n\n";
                        GlobalEditorData.ErrorType = "LUA_ERRMEM";
                    }
                    else if (error.c.status == KopiLua.Lua.LUA_ERRERR)
                    {
                        str += "Error in error handling.\n\n";
                        GlobalEditorData.ErrorType = "LUA_ERRERR";

                    }
                    
                    engine.DoString("err = debug.traceback()");
                    str += engine.GetString("err") + "\n";
                    Debug.LogError(str);
                    Debug.Log("------------------------");
                }

            }
            else
            {
                Debug.LogError("LUA engine: CallFunction(" + fnc_name + ") doesn't exist in script");
            }
        }
        catch (KopiLua.Lua.LuaException error)
        {
            GlobalEditorData.isError = true;

            string str = string.Empty;

            if (error.c.status == KopiLua.Lua.LUA_ERRSYNTAX)
            {
                str += "Syntax error.\n\n";
                GlobalEditorData.ErrorType = "LUA_ERRSYNTAX";
            }
            else if (error.c.status == KopiLua.Lua.LUA_ERRRUN)
            {
                str += "LUA_ERRRUN\n\n";
                GlobalEditorData.ErrorType = "LUA_ERRRUN";
            }
            else if (error.c.status == KopiLua.Lua.LUA_ERRMEM)
            {
                str += "LUA_ERRMEM\n\n";
                GlobalEditorData.ErrorType = "LUA_ERRMEM";
            }
            else if (error.c.status == KopiLua.Lua.LUA_ERRERR)
            {
                str += "Error in error handling.\n\n";
                GlobalEditorData.ErrorType = "LUA_ERRERR";
              
            }

            engine.DoString("err = debug.traceback()");
            str += engine.GetString("err") + "\n";
            Debug.LogError(str);
            Debug.Log("------------------------");
        }
    }

    /// <summary>
    /// Target of the Lua Log function; the prefix marks the line as coming from a script.
    /// </summary>
    public void lua_log(string line)
    {
        Debug.Log("LUA script: " + line);

    }

    /// <summary>
    /// Target of the Lua LogError function; it writes to the Unity error log.
    /// </summary>
    public void lua_logerror(string line)
    {
        Debug.LogError("LUA script: " + line);
    }

 
}
