// Stand-in for the UnityScript and Boo runtimes that the scripts import. Not those runtimes.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();
		public void Add(object item) { items.Add(item); }
		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } }
	}
}

namespace Boo.Lang
{
	/// <summary>Here only so that `using Boo.Lang;` compiles; the scripts use nothing of Boo.</summary>
	public static class Builtins { }
}
