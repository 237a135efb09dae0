using System;
using System.Collections;using Quadato.DorvaLix.Base.Internal;

namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// This is the managed wrapper for the C++ class LockingException 
	/// </summary>
	public class LockingException : BaseException
	{
		/// <summary>
		/// Null until a subclass calls SetFirstFailed2LockAsString; both constructors reset it.
		/// </summary>
		private string strFirstFailed2Lock;
		

		#region constructors/destructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strErrorText">Error message text</param>
		/// <param name="eErrorLevel">Error level</param>
		public LockingException(string strErrorText, MessageLevel eErrorLevel) : base(strErrorText, eErrorLevel)
		{
			strFirstFailed2Lock = null;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public LockingException() : base()
		{
			strFirstFailed2Lock = null;
		}

		#endregion

		#region public accessors / mutators

		/// <summary>
		/// Returns the first ID which failed to be locked
		/// </summary>
		/// <returns>Db Object ID as string</returns>
		public virtual string GetFirstFailed2LockAsString()
		{
			return strFirstFailed2Lock;
		}
		
		/// <summary>
		/// Returns all IDs, if this is a MultiLocking exception, the First ID otherwise
		/// </summary>
		/// <returns>Db Object IDs as string array</returns>
		public virtual string[] GetAllFailed2LockAsString()
		{
			// A null or empty ID yields an empty array, never an array holding an empty string.
			if(!string.IsNullOrEmpty(strFirstFailed2Lock))
			{
				string[] sTmp = new string[1];
				sTmp[0] = strFirstFailed2Lock;
				return sTmp;
			}

			return new string[0];
		}

		/// <summary>
		/// Sets the ID, which is failed to be locked. The ID of a Db Object is a path as string.
		/// </summary>
		protected void SetFirstFailed2LockAsString(string sDbObjectId)
		{
			// Only subclasses can set the ID, which is a Db object path.
			strFirstFailed2Lock = sDbObjectId;
		}

		#endregion
	}
}
