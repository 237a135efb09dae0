using System;
using System.Linq;
using Quadato.DorvaLix.MasterData;
// File: Quadato.DorvaLix.MasterData/Quadato/DorvaLix/MasterData/MDContourElement.cs
namespace Quadato.DorvaLix.MasterData { 
	public partial class MDContourElement : System.IDisposable
	{

		/// <summary>
		/// Members take implicit values, so Line is 0 and Arc is 1. Inserting a member before Arc
		/// would change Arc's number.
		/// </summary>
		public enum ContureType {Line, Arc }
		#region Private
        /// <summary>
        /// Raw native pointer. This is why the class needs unsafe code, and why Dispose wraps its
        /// body in an unsafe block.
        /// </summary>
        unsafe private XINVContourElement* m_eXINVContourElement = null;
		#endregion //Private

		///<summary>
		///Reserved for inner use only.
		///</summary>
		private void ReleaseManaged()
		{
			ReleaseUnmanaged();
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose(bool disposing)
		{
			unsafe
			{
				if (disposing)
				{
					// free managed objects
					this.ReleaseUnmanaged();
					// The return stops ReleaseUnmanaged from running a second time below on an
					// explicit Dispose.
					return;
				}

				// Release unmanaged objects.
				this.ReleaseUnmanaged();
			}
		}

		///<summary>
		///Frees managed and unmanaged objects and takes the object
		///off the finalization queue.
		///</summary>
		public void Dispose()
		{
			// Call protected 'Dispose' function with a flag indicating
			// explicit (i.e. non-garbage collected) disposal.
			Dispose(true);

			// Take object off the finalization queue to prevent finalization code 
			// from executing a second time.
			System.GC.SuppressFinalize(this);
		}
	} // class MDContourElement

} // namespace Quadato.DorvaLix.MasterData
