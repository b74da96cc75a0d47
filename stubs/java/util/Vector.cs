// Stand-in for the porting layer's java.util.Vector: a growable list of objects (callers cast).
using System.Collections.Generic;

namespace java.util {
	public class Vector {
		List<object> list_ = new List<object>();

		public int Size() { return list_.Count; }
		public bool IsEmpty() { return list_.Count == 0; }
		public object ElementAt(int i) { return list_[i]; }
		public object FirstElement() { return list_[0]; }
		public object LastElement() { return list_[list_.Count - 1]; }
		public void AddElement(object o) { list_.Add(o); }
		public void InsertElementAt(object o, int i) { list_.Insert(i, o); }
		public void SetElementAt(object o, int i) { list_[i] = o; }
		public void RemoveElementAt(int i) { list_.RemoveAt(i); }
		public bool RemoveElement(object o) { return list_.Remove(o); }
		public void RemoveAllElements() { list_.Clear(); }
		/// <summary>Index by Equals (as Java), -1 if absent.</summary>
		public int IndexOf(object o) { return list_.IndexOf(o); }
		public bool Contains(object o) { return list_.Contains(o); }
	}
}
