/*
 * Holds the disposal plumbing for the Edit3D partial class: the constructor and instance hooks
 * shown here are empty, and Dispose routes through the virtual Dispose(bool) to DisposeInstance.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using Quadato.DorvaLix.HEServices;
using Quadato.DorvaLix.DataModel.E3D;
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.HEServices
{
	/// <summary>
	/// Edit3D functions
	/// </summary>
	public partial class Edit3D : IDisposable
	{

    /// <summary>
    /// Edit3D constructor
    /// </summary>
		public Edit3D()
		{
		}


   /// <summary>
   /// InitializeInstance
   /// </summary>
    private void InitializeInstance()
   {
   }

    /// <summary>
    /// DisposeInstance
    /// </summary>
		private void DisposeInstance()
		{
		}
		#region IDisposable Members

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// Both branches call DisposeInstance, so cleanup is the same whether disposing is true
			// or false.
			if (disposing)
			{
				this.DisposeInstance();
			}
			else
			{
				this.DisposeInstance();
			}
		}

      /// <summary>
      /// Disposes the object
      /// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			// This runs after cleanup so the runtime will not finalize an object that has already
			// been disposed.
			GC.SuppressFinalize(this);
		}

		#endregion


	}
}
