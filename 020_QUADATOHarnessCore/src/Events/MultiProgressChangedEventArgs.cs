/*
 * Progress event argument carrying several progress items at once; the constructor copies the
 * given sequence into a private list, and Progresses exposes it through a read-only wrapper so
 * receivers cannot add or remove items.
 */
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Events
{
	public class MultiProgressChangedEventArgs : System.EventArgs
	{
		private List<MultiProgressChangeEventArgItem> _progresses;

		public IEnumerable<MultiProgressChangeEventArgItem> Progresses => _progresses.AsReadOnly();

		public MultiProgressChangedEventArgs(IEnumerable<MultiProgressChangeEventArgItem> progresses)
		{
			_progresses = progresses.ToList();
		}
	}

	public class MultiProgressChangeEventArgItem
	{
		public static readonly string ProgressItemFile = "File";
		public static readonly string ProgressItemModel = "Model";

		public int Total;
		public int Current;
		public string Caption;
		public string ID;
	}
}
