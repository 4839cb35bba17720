// Stand-in for the UnityScript and Boo runtime helpers (not those libraries) that the game's scripts
// were written against: only the members they call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	public class DuckTypedAttribute : Attribute
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// A destroyed engine object is false.
		public static bool ToBool(object value)
		{
			if (value is UnityEngine.Object)
				return (UnityEngine.Object)value;
			return value is bool ? (bool)value : value != null;
		}
	}
}

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public void Add(object value) { items.Add(value); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}
}
