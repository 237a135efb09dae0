using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Diagnostics;
using System.Reflection;
using Quadato.DorvaLix.Base.Internal;

namespace Quadato.DorvaLix.Base
{
	/*! 
	Summary:
	This is the managed wrapper for the C++ class BaseException.  It maintains
	a pointer to the unmanaged C++ object.  This allows the C++ to C# exception
	translation mechanism to marshall messages.

	The C++ object may be constructed including data to further describe the problem.
	In order to keep the developer informed of more information about the exception,
	the catch statement may include a parameter.  The following code summarizes the
	usage:

	try
	{
		... do something interesting ...
	}
	catch ( Exception e )
	{
		MessageBox.Show("Failure Message: " + e.toString());
	}

	Returns:	N/A
	Details:	N/A
	*/
	public partial class BaseException : ApplicationException,IDisposable
	{
		void Destroy()
		{
			Release ();
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strErrorText">Error message text</param>
		/// <param name="eErrorLevel">Error level</param>
		public BaseException(string strErrorText, MessageLevel eErrorLevel) : base(strErrorText)
		{
			// Both constructors route through Init, so every instance gets an error level and its
			// native part set up the same way.
			Init(strErrorText, eErrorLevel);
		}

			
		#region constructors/destructors

		/*! 
		Summary:	The default constructors is normally called within the process of
		converting an exception.  Conversion of a exception happens when the exception
		passes through a huge block of code that does not handle exceptions.  In normal
		error processing this constructor should not be called.
		Returns:	N/A
		Details:	N/A
		*/
		public BaseException () : base()
		{
			// Constructor
			Init ("", MessageLevel.Trace);
		}

		#endregion

		#region public accessors / mutators

		
		/*! 
		Summary:	Call this function to get internal C++ object.
		Returns:	Pointer to internal C++ object
		Details:	N/A
		*/
		internal unsafe EBaseException* GetEBaseException()
	    {
			// Stays null until Init assigns it; callers must handle a null pointer.
			return m_pEBaseException;  
	    }
		
		/*! 
		Summary:	Call this function to fix the exception message. before the
		exception is passed outside to the managed code.
		Returns:	N/A
		Details:	N/A
		*/
		public unsafe void FixMessage()
		{
			// Call this before the exception leaves for managed callers, so that the native
			// message is final.
			Module1.FixExceptionMessage(m_pEBaseException);
		}
		
		/*! 
		Summary:	Internal use only.

		Returns:	N/A
		Details:	N/A
		*/
		public int GetBookmarkID()
		{
			// Returns the current global bookmark; it can be passed to SysMessagesCollection to
			// collect the messages raised after this point.
			return Module1.GetSystemBookmarkId ();
		}

		#endregion

		#region private/protected methods


		/*! 
		Summary:	Releases the internals of the object. When called with true, the
		destructor part is executed, otherwise the unmanaged internals are released.
		Returns:	N/A
		Details:	
		*/
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)]bool disposing)
	    {
			// Both branches end in Release; the disposing path only goes through Destroy first.
			if (disposing)
			{
				Destroy();
			}
			else
			{
				Release();
			}
	    }

		/*! 
		Summary:	Function to manually remove the unmanaged internals of the object.

		Returns:	N/A
		Details:	N/A
		*/
		public void Dispose()
		{
			Dispose(true);
			 // Dispose already released the native part, so the finalizer must not run again.
			 GC.SuppressFinalize(this);
		}

		#endregion

		#region private/protected data members

		private unsafe EBaseException* m_pEBaseException = null;

		/// <summary>
		/// bool member to distinguish between automatic and EDKErrorMapper-controlled deletion of internal
		/// C++ object, true means automatic deletion (we don't need destructor in this case if we don't allocate any resources of memory)
		/// </summary>
		private bool m_bDeleteInternalObject = true;

		#endregion
	}
}
