// Stand-in for the UnityScript/Boo runtime (Boo.Lang.dll and UnityScript.Lang.dll) that the scripts decompiled
// from UnityScript call: generator bases, the dynamic operations of RuntimeServices, the JavaScript-style Array.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang
{
	/// <summary>A Boo generator (a coroutine body): hands out a fresh enumerator each time.</summary>
	[Serializable]
	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>The state machine of a Boo generator: MoveNext switches on _state; Yield sets the next state and value.</summary>
	[Serializable]
	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
	{
		protected T _current;
		protected int _state;

		public T Current { get { return _current; } }
		object IEnumerator.Current { get { return _current; } }
		public abstract bool MoveNext();
		public void Reset() { _state = 0; _current = default(T); }
		public virtual void Dispose() { }

		protected bool Yield(int state, T value)
		{
			_state = state;
			_current = value;
			return true;
		}

		protected bool YieldDefault(int state)
		{
			_state = state;
			_current = default(T);
			return true;
		}
	}
}

namespace Boo.Lang.Runtime
{
	/// <summary>The late-bound operations Boo emits where a type was only known at run time.</summary>
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return string.Concat(lhs, rhs);
		}

		static MethodInfo FindConversion(Type from, Type to, Type declaring)
		{
			foreach (MethodInfo m in declaring.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
			{
				if (m.Name != "op_Implicit" && m.Name != "op_Explicit") continue;
				ParameterInfo[] p = m.GetParameters();
				if (p.Length == 1 && p[0].ParameterType.IsAssignableFrom(from) && to.IsAssignableFrom(m.ReturnType)) return m;
			}
			return null;
		}

		/// <summary>Boo's ==: numbers by value whatever their types, arrays element by element, else Equals either way.</summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == rhs) return true;
			if (lhs == null) return rhs.Equals(lhs);
			if (rhs == null) return lhs.Equals(rhs);
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				if (lhs is float || lhs is double || rhs is float || rhs is double)
					return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
				return Convert.ToDecimal(lhs, CultureInfo.InvariantCulture) == Convert.ToDecimal(rhs, CultureInfo.InvariantCulture);
			}
			System.Array la = lhs as System.Array, ra = rhs as System.Array;
			if (la != null && ra != null)
			{
				if (la.Length != ra.Length) return false;
				for (int i = 0; i < la.Length; i++)
					if (!EqualityOperator(la.GetValue(i), ra.GetValue(i))) return false;
				return true;
			}
			return lhs.Equals(rhs) || rhs.Equals(lhs);
		}

		static bool IsNumber(object o)
		{
			switch (Type.GetTypeCode(o.GetType()))
			{
				case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
			}
			return false;
		}

		/// <summary>Boo's truth: null false, numbers non-zero, strings non-empty, a type's own bool conversion (a destroyed UnityEngine.Object is false), else true.</summary>
		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool) return (bool)value;
			string s = value as string;
			if (s != null) return s.Length != 0;
			MethodInfo op = FindConversion(value.GetType(), typeof(bool), value.GetType());
			if (op != null) return (bool)op.Invoke(null, new object[] { value });
			if (IsNumber(value)) return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
			return true;
		}

		public static int UnboxInt32(object value)
		{
			if (value is int) return (int)value;
			return ((IConvertible)value).ToInt32(CultureInfo.InvariantCulture);
		}
	}
}

namespace UnityScript.Lang
{
	/// <summary>UnityScript's JavaScript-style Array: a growable list of objects.</summary>
	[Serializable]
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public Array() { }

		public static implicit operator Array(System.Array a)
		{
			Array r = new Array();
			foreach (object o in a) r.items.Add(o);
			return r;
		}

		public int length { get { return items.Count; } }
		/// <summary>
		/// Read-only here; UnityScript's Array also lets an element be assigned by index.
		/// </summary>
		public object this[int index] { get { return items[index]; } }

		public void Add(object value) { items.Add(value); }

		/// <summary>Appends value; returns the new length, as JavaScript's push does.</summary>
		public int Push(object value)
		{
			items.Add(value);
			return items.Count;
		}

		public void RemoveAt(int index) { items.RemoveAt(index); }
		public void Sort() { items.Sort(Comparer<object>.Default); }

		/// <summary>A built-in array of the given element type holding the items.</summary>
		public System.Array ToBuiltin(Type type)
		{
			System.Array r = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) r.SetValue(items[i], i);
			return r;
		}

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	public static class Extensions
	{
		public static int get_length(System.Array a) { return a.Length; }
		public static int get_length(string s) { return s.Length; }
	}

	public static class UnityRuntimeServices
	{
		/// <summary>Enumerates obj; over a list the enumerator lets Update write the loop variable back.</summary>
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) return new object[0].GetEnumerator();
			IEnumerator e = obj as IEnumerator;
			if (e != null) return e;
			IList list = obj as IList;
			if (list != null) return new ListUpdateableEnumerator(list);
			IEnumerable en = obj as IEnumerable;
			if (en != null) return en.GetEnumerator();
			throw new ArgumentException("Cannot iterate over " + obj.GetType().FullName);
		}

		/// <summary>Writes the (possibly changed) loop variable back into the list being iterated.</summary>
		public static void Update(IEnumerator e, object newValue)
		{
			ListUpdateableEnumerator l = e as ListUpdateableEnumerator;
			if (l != null) l.Update(newValue);
		}

		sealed class ListUpdateableEnumerator : IEnumerator
		{
			readonly IList list;
			int index = -1;
			public ListUpdateableEnumerator(IList list) { this.list = list; }
			public object Current { get { return list[index]; } }
			public bool MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }
			public void Update(object newValue) { list[index] = newValue; }
		}
	}
}
