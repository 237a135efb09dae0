using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore
{
	/// <summary>
	/// This class is used for storing the Treeview occurrence ids changed event.
	/// </summary>
	public class TreeviewIDsChangedEventArg : EventArgs
	{
		/// <summary>
		/// Gets the OldNewIDs dictionary.
		/// </summary>
		public Dictionary<string, string> OldNewIDList;
		/// <summary>
		/// Initializes a new instance of the TreeviewIDsChangedEventArg class.
		/// </summary>
		/// <param name="oldNewIDs">The oldNewIDs list to be stored.</param>
		public TreeviewIDsChangedEventArg(Dictionary<string, string> oldNewIDs)
		{
			// The dictionary maps old occurrence IDs to new ones and is stored as given, so
			// handlers share the caller's instance.
			OldNewIDList = oldNewIDs;
		}
	}
}
