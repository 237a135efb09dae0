using System.Collections;
using Quadato.DorvaLix.Base.Internal;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;

namespace Quadato.DorvaLix.Base
{
	/*!
		Summary:
		This class holds all exceptions that were translated into C# managed code and that occured
		between a defined bookmark start (defined as constructor argument) and a defined bookmark end.
		If no bookmark end is defined, the actual system is taken (all exceptions since the bookmark start
		are taken into consideration).
		Returns:	N/A
		Details:	N/A
	*/

	public class SysMessagesCollection : IEnumerable
	{
		#region constructors/destructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="nBookmarkIDStart">Id of bookmark that defines start of entries</param>
		/// <param name="nBookmarkIDEnd">Id of bookmark that defines end of entries</param>
		/// <param name="nErrLevel">Message level</param>
		public SysMessagesCollection(int nBookmarkIDStart,
									 int nBookmarkIDEnd,
									 MessageLevel nErrLevel)
		{
			// The end bookmark is kept as given; nothing here checks that it is not before the
			// start.
			m_nBookmark		= nBookmarkIDStart;
			m_nBookmarkEnd	= nBookmarkIDEnd;
			m_nErrLevel = nErrLevel;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="nBookmarkID">Id of bookmark that defines start of entries</param>
		/// <param name="nErrLevel">Message level</param>
		public SysMessagesCollection(int nBookmarkID,
									 MessageLevel nErrLevel)
		{
			m_nBookmark = nBookmarkID; 
			// Zero means no end bookmark: messages up to the current system bookmark are taken.
			m_nBookmarkEnd = 0;
			m_nErrLevel = nErrLevel;
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public SysMessagesCollection()
		{
			// Start 0 and level Trace select everything recorded, at every level.
			m_nBookmark = 0; 
			m_nBookmarkEnd = 0;
			m_nErrLevel = MessageLevel.Trace;	
		}


		#endregion

		#region private/protected methods
		
		#endregion

		#region public accessors / mutators
		/// <summary>
		/// Returns Enumerator. Required by IEnumerable.
		/// </summary>
		/// <returns>IEnumerator</returns>
		public virtual IEnumerator GetEnumerator()
		{
			// A new enumerator, and so a new snapshot, is built on each call; messages raised
			// later show up in the next enumeration.
			return new SysMessagesEnumerator(this.m_nBookmark, this.m_nBookmarkEnd, this.m_nErrLevel);
		}

		/// <summary>
		/// Returns SysMessagesEnumerator
		/// </summary>
		/// <returns>SysMessagesEnumerator</returns>
		public virtual SysMessagesEnumerator GetSysMsgEnumerator()
		{
			return new SysMessagesEnumerator(this.m_nBookmark, this.m_nBookmarkEnd, this.m_nErrLevel);
		}

		/*!
		 * \brief
		 * Returns number of message entries in the collection
		 * 
		 * \returns
		 * Number of message entries
		 */
		public virtual int Count
		{
			get 
			{
				// Builds a full snapshot just to count it, and never disposes it; the cached
				// exceptions wait for the finalizer.
				SysMessagesEnumerator en = new SysMessagesEnumerator(this.m_nBookmark, this.m_nBookmarkEnd, this.m_nErrLevel);
				return en.GetCount();
			}
		}
		
		/// <summary>
		/// Id of bookmark that defines start of entries
		/// </summary>
		public int BookmarkIDStart
		{
			get 
			{
				return m_nBookmark;
			}
		}
		
		/// <summary>
		/// Id of bookmark that defines end of entries
		/// </summary>
		public int BookmarkIDEnd
		{
			get 
			{
				return m_nBookmarkEnd;
			}
		}
		#endregion

		#region private/protected data members

		/// <summary>
		/// Level and bookmarks are fixed at construction; the collection itself stores no messages.
		/// </summary>
		private MessageLevel m_nErrLevel;	// filter: only exception with m_nErrLevel or higher will be displayed
		private int m_nBookmark;    // bookmark: exceptions starting from m_nBookmark until current system bookmark
		private int m_nBookmarkEnd;	// end bookmark: exceptions starting from m_nBookmark until m_nBookmarkEnd
		#endregion
	}
}
