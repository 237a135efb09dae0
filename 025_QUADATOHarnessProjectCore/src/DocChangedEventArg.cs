using System;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore
{
	/// <summary>
	/// Contains the information for the doc changed event
	/// </summary>
	public class DocChangedEventArg : EventArgs
	{
		/// <summary>
		/// Gets the changed object
		/// </summary>
		public object ChangedObject;

		/// <summary>
		/// Initializes a new instance of the DocChangedEventArg class
		/// </summary>
		/// <param name="changedObject">The object which has changed</param>
		public DocChangedEventArg(object changedObject = null)
		{
			// The object is stored without checks and may be null.
			ChangedObject = changedObject;
		}
	}
}
