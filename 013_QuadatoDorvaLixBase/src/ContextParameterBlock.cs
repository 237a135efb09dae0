using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security.Permissions;

namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Named parameters and an optional external list passed with a context.
	/// </summary>
	public class ContextParameterBlock : IDisposable
	{
		public ContextParameterBlock()
		{
			// The names and values are parallel lists; the same index links a name to its value.
			m_pInternalList = new List<Object>();
			m_StringCollection = new List<string>();
			m_pUserList = null;
		}

		// Implementation of IDisposable
		private void Destroy()
		{
		}
		
		// Mimic C++ Destructor
		private void Release()
		{
		}

		/*! 
		Summary:	Gets an element from the internal list
		Returns:	true if the element was contained in the list, false otherwise
		Details:	N/A
		*/
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Get(String strName, ref Object strObject)
		{
			int iIdx;
			// Lookup is linear and case-sensitive; on a miss the ref argument stays unchanged.
			iIdx = m_StringCollection.IndexOf(strName);
			if(iIdx >= 0)
			{
				strObject = m_pInternalList[iIdx];
				return true;
			}
			return false;
		}

		/*! 
		Summary:	Sets an element in the internal list
		Returns:	N/A
		Details:	N/A
		*/
		public void Set(String strName, Object strObject)
		{
			int iIdx;
			
			// An existing name is overwritten in place, so names stay unique and keep their order
			// of first insertion.
			iIdx = m_StringCollection.IndexOf(strName);
			if(iIdx >= 0)
			{
				// found already
				m_pInternalList[iIdx] = strObject;
			}
			else
			{
				m_StringCollection.Add(strName);
				m_pInternalList.Add(strObject);
			}
		}
		
		/*! 
		Summary:	Returns an external array of List<Object>
		Returns:	List<Object>
		Details:	N/A
		*/
		public List<Object> GetList()
		{
			// Null until SetList is called; the list is shared with the caller, not copied.
			return m_pUserList;
		}

		/*! 
		Summary:	Sets an external List<Object>
		Returns:	N/A
		Details:	N/A
		*/
		public void SetList(List<Object> pList)
		{
			m_pUserList = pList;
		}

		// standard destructor
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				Destroy();
			}
			else
			{
				Release();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			 GC.SuppressFinalize(this);
		}
		
		// internal list of objects
		private readonly List<Object> m_pInternalList;
		
		// optional list of strings
		private readonly List<string> m_StringCollection;
		
		// external representation as list
		private List<Object> m_pUserList;
	}
}
