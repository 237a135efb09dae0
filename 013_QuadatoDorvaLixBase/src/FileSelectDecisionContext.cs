/*
 * Exposes options of a native file-selection decision context as managed properties, each reading
 * or writing through the held native pointer. Explicit disposal and finalizer disposal both end in
 * Release.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Quadato.DorvaLix.Base.Internal;
using System.Security.Permissions;

namespace Quadato.DorvaLix.Base
{
	/// <summary>
	/// Managed wrapper of the native file selection decision options.
	/// </summary>
	public partial class FileSelectDecisionContext : IDisposable
    {
        internal unsafe EFileSelectDecisionContext* m_pFileSelectDecisionContext;

        #region Private Methods/Properties
        
        private void Destroy()
		{
			Release();
		}
        #endregion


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

		#region standard EDKApi interface
		/// <summary>
		/// Both accessors pass straight through to the native open-file flag, and the marshalling
		/// attribute keeps the bool as one byte.
		/// </summary>
		public unsafe bool OpenFileFlag
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return Module1.GetOpenFileFlag(m_pFileSelectDecisionContext); }
			[param: MarshalAs(UnmanagedType.U1)]
			set { Module1.SetOpenFileFlag(m_pFileSelectDecisionContext, value); }
		}
		#endregion

		#region non standard (DE) interface
		
		/// <summary>
		/// Reads option 512 of the native context; assigning true sets it and false resets it,
		/// using the same value in all three calls.
		/// </summary>
		public unsafe bool AllowMultiSelect
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return Module1.IsOptionSet(m_pFileSelectDecisionContext, 512u); }
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value)
				{
					Module1.SetOption(m_pFileSelectDecisionContext, 512u);
				}
				else
				{
					Module1.ResetOption(m_pFileSelectDecisionContext, 512u);
				}
			}
		}
		#endregion
	}
}
