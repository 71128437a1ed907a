// Stand-in for LuaInterface and KopiLua, which no registry serves: the members the game calls,
// handing the work on to NLua and its KeraLua state. A failed load or call throws
// KopiLua.Lua.LuaException carrying the status that Lua itself returned.
using System.Reflection;
using KeraLua;

namespace KopiLua
{
	public static class Lua
	{
		public const int LUA_ERRRUN = (int)LuaStatus.ErrRun;
		public const int LUA_ERRSYNTAX = (int)LuaStatus.ErrSyntax;
		public const int LUA_ERRMEM = (int)LuaStatus.ErrMem;
		public const int LUA_ERRERR = (int)LuaStatus.ErrErr;

		public class lua_longjmp { public int status; }

		public class LuaException : System.Exception
		{
			public lua_longjmp c;
			public LuaException(int status, string message) : base(message) { c = new lua_longjmp { status = status }; }
		}
	}
}

namespace LuaInterface
{
	public class Lua
	{
		readonly NLua.Lua lua = new NLua.Lua();

		public object this[string name] { get { return lua[name]; } set { lua[name] = value; } }

		public void RegisterFunction(string path, object target, MethodBase function)
		{
			lua.RegisterFunction(path, target, function);
		}

		public void DoString(string chunk)
		{
			Check(lua.State.LoadString(chunk, "chunk"));
			Call();
		}

		public string GetString(string name) { return lua.GetString(name); }

		public LuaFunction GetFunction(string name)
		{
			return lua[name] is NLua.LuaFunction ? new LuaFunction(this, name) : null;
		}

		/// <summary>Calls what lies on top of the stack, with no arguments and no results.</summary>
		internal void Call() { Check(lua.State.PCall(0, 0, 0)); }

		internal void Push(string name) { lua.State.GetGlobal(name); }

		void Check(LuaStatus status)
		{
			if (status == LuaStatus.OK) return;
			string message = lua.State.ToString(-1);
			lua.State.Pop(1);
			throw new KopiLua.Lua.LuaException((int)status, message);
		}
	}

	public class LuaFunction
	{
		readonly Lua owner;
		readonly string name;

		internal LuaFunction(Lua owner, string name) { this.owner = owner; this.name = name; }

		public void Call()
		{
			owner.Push(name);
			owner.Call();
		}
	}
}
