// Stand-in for the Boo.Lang and UnityScript.Lang runtimes that Unity's compiled UnityScript and Boo
// scripts call: string addition, equality, a growing script array and parseInt.
using System.Collections.Generic;

namespace Boo.Lang
{
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) { return a + b; }
		public static string op_Addition(string a, object b) { return a + b; }
		public static string op_Addition(object a, string b) { return a + b; }
		public static object op_Addition(object a, object b)
		{
			if (a is string || b is string) return string.Concat(a, b);
			if (a is int x && b is int y) return x + y;
			return System.Convert.ToSingle(a) + System.Convert.ToSingle(b);
		}
		public static bool EqualityOperator(object a, object b)
		{
			if (a == null || b == null) return a == null && b == null;
			if (a is UnityEngine.Object ua && b is UnityEngine.Object ub) return ua == ub;
			if (IsNumber(a) && IsNumber(b)) return System.Convert.ToDouble(a) == System.Convert.ToDouble(b);
			return a.Equals(b);
		}
		static bool IsNumber(object o) { return o is int || o is float || o is double || o is long || o is short || o is byte; }
		public static bool op_Equality(System.Array a, System.Array b)
		{
			if (a == null || b == null) return a == b;
			if (a.Length != b.Length) return false;
			for (int i = 0; i < a.Length; i++) if (!EqualityOperator(a.GetValue(i), b.GetValue(i))) return false;
			return true;
		}
	}
}

namespace UnityScript.Lang
{
	/// <summary>
	/// Has only a length, an indexer and two constructors in this stub, while UnityScript's Array
	/// also has methods such as Push, Pop and Add.
	/// </summary>
	public class Array
	{
		readonly List<object> items = new List<object>();
		public Array(System.Array values) { foreach (object v in values) items.Add(v); }
		public Array() { }
		public int length { get { return items.Count; } }
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value.Trim()); }
	}
}
