// Stand-in for tolua (LuaInterface.LuaState): one Lua 5.4 state (KeraLua) with the libraries the wraps
// register, and the table of C# objects handed to Lua (each reaches Lua as a userdata holding an id; its members
// are those of the library tables named after its class and base classes).
// C# functions never raise Lua errors themselves: each runs in a trampoline that catches exceptions and
// returns (false, message), and a Lua wrapper turns that into error(message).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
	public class LuaState : IDisposable
	{
		const string Helpers = @"
local error, rawset, type, setmetatable, load = error, rawset, type, setmetatable, load
local function chk(ok, ...) if not ok then error((...), 2) end return ... end
local H = {}
function H.wrap(f) return function(...) return chk(f(...)) end end
function H.lib(t)
	local g, s = {}, {}
	setmetatable(t, { get = g, set = s, __index = function(t, k) local f = g[k] if f then return chk(f(t)) end end,
		__newindex = function(t, k, v) local f = s[k] if f then return chk(f(t, v)) elseif g[k] then error(""field '"" .. k .. ""' is read-only"", 2) else rawset(t, k, v) end end })
	return g, s
end
-- C# objects: members come from the library tables named after the object's class and its base classes.
function H.object(list, names)
	local function find(o, k, field)
		for _, n in ipairs(names(o)) do
			local c = rawget(_G, n)
			if type(c) == 'table' then
				if field == 'get' then local v = rawget(c, k) if v ~= nil then return v end end
				local m = getmetatable(c)
				local f = m and m[field] and m[field][k]
				if f then return nil, f end
			end
		end
	end
	return function(o, k)
		local v = list(o, k)
		if v ~= nil then return v end
		local f
		v, f = find(o, k, 'get')
		if f then return chk(f(o)) end
		return v
	end, function(o, k, v)
		local _, f = find(o, k, 'set')
		if not f then error(""field or property '"" .. tostring(k) .. ""' cannot be set"", 2) end
		chk(f(o, v))
	end
end
function H.find(name)
	local t = _G
	for k in string.gmatch(name, '[^%.]+') do if type(t) ~= 'table' then return nil end t = t[k] end
	return t
end
function H.searcher(read)
	table.insert(package.searchers, 2, function(name)
		local s = read(name)
		if not s then return ""\n\tno file '"" .. name .. ""' in LuaFileUtils"" end
		local f, e = load(s, '@' .. name)
		if not f then error(e, 2) end
		return f
	end)
end
return H";
		const string ObjectMeta = "tolua_object";
		static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
		static readonly List<KeraLua.LuaFunction> keep = new List<KeraLua.LuaFunction>();

		internal KLua L;
		IntPtr handle;
		int helpers, ubox, nextId, libTop = -1;
		readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
		readonly Dictionary<int, object> objs = new Dictionary<int, object>();

		public LuaState()
		{
			L = new KLua(true);
			L.Encoding = Encoding.UTF8;
			handle = L.Handle;
			states[handle] = this;
			Check(L.LoadString(Helpers, "tolua"));
			Check(L.PCall(0, 1, 0));
			helpers = L.Ref(LuaRegistry.Index);
			L.NewTable();
			L.NewTable();
			L.PushString("v");
			L.SetField(-2, "__mode");
			L.SetMetaTable(-2);
			ubox = L.Ref(LuaRegistry.Index);
			L.NewMetaTable(ObjectMeta);
			PushHelper("object");
			PushWrapped(Index);
			PushWrapped(TypeNames);
			Check(L.PCall(2, 2, 0));
			L.SetField(-3, "__newindex");
			L.SetField(-2, "__index");
			PushWrapped(ToStr);
			L.SetField(-2, "__tostring");
			PushWrapped(Collect);
			L.SetField(-2, "__gc");
			L.Pop(1);
			PushHelper("searcher");
			PushWrapped(ReadScript);
			Check(L.PCall(1, 0, 0));
		}

		internal static LuaState Get(IntPtr p)
		{
			LuaState s;
			if (states.TryGetValue(p, out s) || states.TryGetValue(KLua.FromIntPtr(p).MainThread.Handle, out s))
				return s;
			throw new LuaException("no LuaState for this Lua thread");
		}

		void Check(LuaStatus status)
		{
			if (status == LuaStatus.OK) return;
			string msg = L.ToString(-1, false) ?? "(error object is not a string)";
			L.Pop(1);
			throw new LuaException(msg);
		}

		void PushHelper(string name)
		{
			L.RawGetInteger(LuaRegistry.Index, helpers);
			L.GetField(-1, name);
			L.Remove(-2);
		}

		// Pushes a Lua function that calls fn and raises a Lua error for any exception fn throws (raw: the bare
		// trampoline, returning true and the results, or false and the message).
		internal void PushWrapped(LuaCSFunction fn, bool raw = false)
		{
			KeraLua.LuaFunction t = p =>
			{
				KLua l = KLua.FromIntPtr(p);
				try
				{
					int n = fn(p);
					l.PushBoolean(true);
					l.Insert(-n - 1);
					return n + 1;
				}
				catch (Exception e)
				{
					l.PushBoolean(false);
					l.PushString(e.Message ?? e.GetType().Name);
					return 2;
				}
			};
			lock (keep) keep.Add(t);
			if (!raw) PushHelper("wrap");
			L.PushCFunction(t);
			if (!raw) Check(L.PCall(1, 1, 0));
		}

		public void OpenLibs(LuaCSFunction open)
		{
			int n = open(handle);
			string name = open.Method.Name;
			if (n > 0 && name.StartsWith("luaopen_"))
			{
				L.GetField(LuaRegistry.Index, "_LOADED");
				L.PushCopy(-2);
				L.SetField(-2, name.Substring(8).Replace('_', '.'));
				L.Pop(1);
			}
		}

		public void LuaSetTop(int newTop) { L.SetTop(newTop); }

		// tolua's own Lua scripts are not part of this stand-in, so there is nothing more to start.
		public void Start() { }

		public void AddSearchPath(string fullPath) { LuaFileUtils.Instance.AddSearchPath(fullPath); }

		public void DoString(string chunk, string chunkName = "LuaState.cs")
		{
			Run(Encoding.UTF8.GetBytes(chunk), chunkName);
		}

		public void DoFile(string fileName)
		{
			byte[] buffer = LuaFileUtils.Instance.ReadFile(fileName);
			if (buffer == null) throw new LuaException("cannot open " + fileName);
			Run(buffer, "@" + fileName);
		}

		void Run(byte[] buffer, string chunkName)
		{
			int top = L.GetTop();
			try
			{
				Check(L.LoadBuffer(buffer, chunkName));
				Check(L.PCall(0, 0, 0));
			}
			finally { L.SetTop(top); }
		}

		/// <summary>
		/// Each call takes a new registry reference that the caller keeps until it disposes it.
		/// tolua instead keeps one LuaFunction per name in a cache and hands that same object back
		/// on later calls.
		/// </summary>
		public LuaFunction GetFunction(string funcName, bool beLogMiss = true)
		{
			int top = L.GetTop();
			PushHelper("find");
			L.PushString(funcName);
			if (L.PCall(1, 1, 0) == LuaStatus.OK && L.Type(-1) == LuaType.Function)
				return new LuaFunction(this, L.Ref(LuaRegistry.Index));
			L.SetTop(top);
			if (beLogMiss) UnityEngine.Debug.LogWarning("Lua function " + funcName + " not exists");
			return null;
		}

		// Between BeginStaticLibs and EndStaticLibs the stack holds the library table, its getters and setters.
		public void BeginStaticLibs(string name)
		{
			libTop = L.GetTop();
			L.PushGlobalTable();
			L.PushString(name);
			if (L.RawGet(-2) != LuaType.Table)
			{
				L.Pop(1);
				L.NewTable();
				L.PushString(name);
				L.PushCopy(-2);
				L.RawSet(-4);
			}
			L.Remove(-2);
			PushHelper("lib");
			L.PushCopy(-2);
			Check(L.PCall(1, 2, 0));
		}

		public void EndStaticLibs()
		{
			L.SetTop(libTop);
			libTop = -1;
		}

		public void RegFunction(string name, LuaCSFunction func)
		{
			if (libTop < 0) L.PushGlobalTable();
			else L.PushCopy(libTop + 1);
			L.PushString(name);
			PushWrapped(func);
			L.RawSet(-3);
			L.Pop(1);
		}

		public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
		{
			if (get != null) SetAccessor(libTop + 2, name, get);
			if (set != null) SetAccessor(libTop + 3, name, set);
		}

		void SetAccessor(int table, string name, LuaCSFunction fn)
		{
			L.PushString(name);
			PushWrapped(fn, true);
			L.RawSet(table);
		}

		internal int RefAt(KLua l, int index)
		{
			l.PushCopy(index);
			return l.Ref(LuaRegistry.Index);
		}

		internal void PushObject(KLua l, object o)
		{
			if (o == null) { l.PushNil(); return; }
			l.RawGetInteger(LuaRegistry.Index, ubox);
			int id;
			if (ids.TryGetValue(o, out id))
			{
				if (l.RawGetInteger(-1, id) == LuaType.UserData) { l.Remove(-2); return; }
				l.Pop(1);
			}
			// A fresh id when the old userdata is gone, so its pending __gc cannot drop this one.
			id = ++nextId;
			ids[o] = id;
			objs[id] = o;
			Marshal.WriteInt32(l.NewUserData(4), id);
			l.GetMetaTable(ObjectMeta);
			l.SetMetaTable(-2);
			l.PushCopy(-1);
			l.RawSetInteger(-3, id);
			l.Remove(-2);
		}

		internal bool TryGetObject(KLua l, int index, out object o)
		{
			o = null;
			IntPtr p = l.TestUserData(l.AbsIndex(index), ObjectMeta);
			return p != IntPtr.Zero && objs.TryGetValue(Marshal.ReadInt32(p), out o);
		}

		internal void Push(KLua l, object o)
		{
			switch (o)
			{
				case null: l.PushNil(); return;
				case string s: l.PushString(s); return;
				case bool b: l.PushBoolean(b); return;
				case LuaBaseRef r:
					if (r.reference > 0) l.RawGetInteger(LuaRegistry.Index, r.reference);
					else l.PushNil();
					return;
				case UnityEngine.Vector3 v: PushVector3(l, v); return;
				case UnityEngine.Object u: if (u == null) l.PushNil(); else PushObject(l, u); return;
				case Enum e: l.PushInteger(Convert.ToInt64(e)); return;
			}
			// Int64 reaches Lua as a native Lua integer and UInt64 as a double. tolua pushes both
			// as its own 64-bit userdata types instead.
			switch (Type.GetTypeCode(o.GetType()))
			{
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: case TypeCode.UInt64:
					l.PushNumber(Convert.ToDouble(o)); return;
				case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.Char:
					l.PushInteger(Convert.ToInt64(o)); return;
			}
			PushObject(l, o);
		}

		// A Vector3 goes to Lua as a table {x, y, z}, with the global Vector3 class table as metatable if scripts defined one.
		internal void PushVector3(KLua l, UnityEngine.Vector3 v)
		{
			l.CreateTable(0, 3);
			l.PushNumber(v.x);
			l.SetField(-2, "x");
			l.PushNumber(v.y);
			l.SetField(-2, "y");
			l.PushNumber(v.z);
			l.SetField(-2, "z");
			l.PushGlobalTable();
			l.PushString("Vector3");
			if (l.RawGet(-2) == LuaType.Table) l.SetMetaTable(-3);
			else l.Pop(1);
			l.Pop(1);
		}

		internal object ToVarObject(KLua l, int index)
		{
			switch (l.Type(index))
			{
				case LuaType.Boolean: return l.ToBoolean(index);
				case LuaType.Number: return l.ToNumber(index);
				case LuaType.String: return l.ToString(index, false);
				case LuaType.Table: return new LuaTable(this, RefAt(l, index));
				case LuaType.Function: return new LuaFunction(this, RefAt(l, index));
				case LuaType.UserData:
					object o;
					return TryGetObject(l, index, out o) ? o : null;
			}
			return null;
		}

		// __index of C# objects: lists and arrays answer a 0-based index and Length/Count.
		int Index(IntPtr p)
		{
			KLua l = KLua.FromIntPtr(p);
			object o;
			if (TryGetObject(l, 1, out o) && o is System.Collections.IList list)
			{
				if (l.Type(2) == LuaType.Number)
				{
					int i = (int)l.ToNumber(2);
					if (i < 0 || i >= list.Count) throw new LuaException("index " + i + " out of range");
					Push(l, list[i]);
					return 1;
				}
				string key = l.ToString(2, false);
				if (key == "Length" || key == "Count") { l.PushInteger(list.Count); return 1; }
			}
			l.PushNil();
			return 1;
		}

		// The names of the object's class and its base classes, nearest first.
		int TypeNames(IntPtr p)
		{
			KLua l = KLua.FromIntPtr(p);
			object o;
			l.NewTable();
			if (TryGetObject(l, 1, out o))
				for (Type t = o.GetType(); t != null && t != typeof(object); t = t.BaseType)
				{
					l.PushString(t.Name);
					l.RawSetInteger(-2, l.RawLen(-2) + 1);
				}
			return 1;
		}

		int ToStr(IntPtr p)
		{
			KLua l = KLua.FromIntPtr(p);
			object o;
			l.PushString(TryGetObject(l, 1, out o) ? o.ToString() : "null");
			return 1;
		}

		int Collect(IntPtr p)
		{
			IntPtr u = KLua.FromIntPtr(p).ToUserData(1);
			object o;
			int id = Marshal.ReadInt32(u), cur;
			if (objs.TryGetValue(id, out o))
			{
				objs.Remove(id);
				if (ids.TryGetValue(o, out cur) && cur == id) ids.Remove(o);
			}
			return 0;
		}

		int ReadScript(IntPtr p)
		{
			KLua l = KLua.FromIntPtr(p);
			byte[] buffer = LuaFileUtils.Instance.ReadFile(ToLua.CheckString(p, 1));
			if (buffer == null) l.PushNil();
			else l.PushBuffer(buffer);
			return 1;
		}

		public void Dispose()
		{
			if (L == null) return;
			// Objects are dropped with the state, so their finalizers need not run.
			L.GetMetaTable(ObjectMeta);
			L.PushNil();
			L.SetField(-2, "__gc");
			L.Pop(1);
			L.Dispose();
			L = null;
			states.Remove(handle);
			ids.Clear();
			objs.Clear();
		}
	}
}
