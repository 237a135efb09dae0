using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Permissions;

namespace Quadato.DorvaLix.Base
{
	/*! 
	Summary:	SysMessagesEnumerator is an enumerable implementation for retrieving
	thrown exception from the unmanaged native C++ code.  This enumerator provides
	a means for retrieving
	Returns:	N/A
	Details:	N/A
	*/
	public partial class SysMessagesEnumerator : IEnumerator,IDisposable
	{
		private void Destroy()
		{
			Release();
		}
		
		
		private void Release()
		{
			// Disposes every cached exception, so Current must not be used after Dispose.
			if (m_dicMessages != null)
			{
				IEnumerator keyEnumerator=m_dicMessages.Keys.GetEnumerator();
				try
				{
				    int key;
				    while (keyEnumerator.MoveNext()) {
				        key=(int)keyEnumerator.Current;
						BaseException current=(BaseException)m_dicMessages[key];
						if (current != null)
						{
							((IDisposable)current).Dispose();
						}
					}
				}
				finally
				{
				    // The non-generic enumerator is disposed only if it implements IDisposable.
				    IDisposable disposable=keyEnumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
		}
		
		/*! 
		Function:	SysMessagesEnumerator::get_Current
		Class:		SysMessagesEnumerator
		Description: returns current Exception.
					 
		Parameters:	N/A	
	
		Returns:	Current Exception
	*/
		public virtual object Current
		{
			get
			{
				return m_pCurrent;
			}
		}

		/*! 
		Function:	SysMessagesEnumerator::MoveNext
		Class:		SysMessagesEnumerator
		Description: moves to the next exception
					 
		Parameters:	N/A

		Returns:	true if succeeded, false otherwise
	*/
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool  MoveNext()
		{
			int nextIndex;
			int count=m_nCount;
			int currentIndex=m_nCurrentIndex;
			// The guard against count - 1 means an empty list (count 0) returns false at once,
			// without touching the dictionary.
			if (currentIndex < (count - 1))
			{
				nextIndex=(currentIndex + 1);
				m_nCurrentIndex=nextIndex;
				// The index is incremented before it is read, so with count 3 the first call gives
				// index 1 unless Reset or the constructor set a different start.
				if ((nextIndex > -1) & (nextIndex < count))
				{
					m_pCurrent=(BaseException)m_dicMessages[nextIndex];
					return true;
				}
			}
			return false;
		}

		/*! 
		Function:	SysMessagesEnumerator::Reset
		Class:		SysMessagesEnumerator
		Description: resets the enumerator
					 
		Parameters:	N/A	

		Returns:	N/A
	*/
		public virtual void Reset()
		{
			// Index 0 on an empty dictionary throws, so Reset needs at least one message.
			m_nCurrentIndex=0;
			m_pCurrent=(BaseException)m_dicMessages[0];
		}

		/*! 
		Function:	SysMessagesEnumerator::GetCount
		Class:		SysMessagesEnumerator
		Description: returns exceptions count
					 
		Parameters:	N/A
	
		Returns:	exception count
	*/
		public virtual int GetCount()
		{
			return m_nCount;
		}

		/*! 
		Function:	SysMessagesEnumerator::Dispose
		Class:		SysMessagesEnumerator
		Description: releasing exception objects
					 
		Parameters:	N/A
	
		Returns:	N/A
	*/
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				Release();
			}
			else
			{
				Release();
			}
		}

		// other members are private !
		private MessageLevel m_nErrLevel;				// message type of enumerated messages
		/// <summary>
		/// The bookmarks mark a range in the global message list, as passed by
		/// SysMessagesCollection.
		/// </summary>
		private int m_nBookmark;						// start point in global messages list	
		private int m_nBookmarkEnd;						// end point in global messages list
		
		private int  m_nCount;				// message count in collection
		private BaseException m_pCurrent;	// current message
		/// <summary>
		/// Keys are int positions, which MoveNext and Release both use for lookup.
		/// </summary>
		private OrderedDictionary m_dicMessages;	// new snapshot of the collected exception objects
		private int	 m_nCurrentIndex;		// Index to current message
		
		/*! 
		Function:	SysMessagesEnumerator::Dispose
		Class:		SysMessagesEnumerator
		Description: destructor - releasing exception objects
					 
		Parameters:	N/A
	
		Returns:	N/A
	*/
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
