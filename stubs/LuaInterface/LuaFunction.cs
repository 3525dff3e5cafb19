// Stand-in for tolua (LuaInterface.LuaFunction, LuaTable): a Lua function or table kept in the registry of its LuaState.
using System;
using KeraLua;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
	public abstract class LuaBaseRef : IDisposable
	{
		internal LuaState state;
		internal int reference;

		internal LuaBaseRef(LuaState state, int reference)
		{
			this.state = state;
			this.reference = reference;
		}

		internal KLua Push()
		{
			KLua l = state.L;
			if (l == null || reference <= 0) throw new LuaException("the LuaState of this reference is disposed");
			l.RawGetInteger(LuaRegistry.Index, reference);
			return l;
		}

		/// <summary>
		/// Frees the registry slot at once, unlike tolua, where Dispose lowers a count raised by
		/// AddRef and releases the reference only when that count reaches zero.
		/// </summary>
		public void Dispose()
		{
			if (state.L != null && reference > 0) state.L.Unref(LuaRegistry.Index, reference);
			reference = 0;
		}
	}

	public class LuaFunction : LuaBaseRef
	{
		internal LuaFunction(LuaState state, int reference) : base(state, reference) { }

		// Returns every value the function returned (an empty array for none); a Lua error is thrown as LuaException.
		public object[] Call(params object[] args)
		{
			KLua l = state.L;
			int top = l == null ? 0 : l.GetTop();
			Push();
			try
			{
				int n = args == null ? 0 : args.Length;
				l.CheckStack(n + 1);
				for (int i = 0; i < n; i++) state.Push(l, args[i]);
				if (l.PCall(n, -1, 0) != LuaStatus.OK)
					throw new LuaException(l.ToString(-1, false) ?? "(error object is not a string)");
				object[] results = new object[l.GetTop() - top];
				for (int i = 0; i < results.Length; i++) results[i] = state.ToVarObject(l, top + 1 + i);
				return results;
			}
			finally { l.SetTop(top); }
		}

		public void Call<T1>(T1 arg1) { Call(new object[] { arg1 }); }

		public void Call<T1, T2>(T1 arg1, T2 arg2) { Call(new object[] { arg1, arg2 }); }
	}

	public class LuaTable : LuaBaseRef
	{
		internal LuaTable(LuaState state, int reference) : base(state, reference) { }

		public int Length
		{
			get
			{
				KLua l = Push();
				int n = l.RawLen(-1);
				l.Pop(1);
				return n;
			}
		}

		/// <summary>
		/// Only an integer-keyed getter exists here; tolua's LuaTable also sets values by index and
		/// reads and writes them by string key.
		/// </summary>
		public object this[int key]
		{
			get
			{
				KLua l = Push();
				l.RawGetInteger(-1, key);
				object o = state.ToVarObject(l, -1);
				l.Pop(2);
				return o;
			}
		}

		public object[] ToArray()
		{
			KLua l = Push();
			object[] array = new object[l.RawLen(-1)];
			for (int i = 0; i < array.Length; i++)
			{
				l.RawGetInteger(-1, i + 1);
				array[i] = state.ToVarObject(l, -1);
				l.Pop(1);
			}
			l.Pop(1);
			return array;
		}
	}
}
