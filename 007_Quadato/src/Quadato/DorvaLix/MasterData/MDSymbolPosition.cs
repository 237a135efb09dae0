using System;
using Quadato.DorvaLix.MasterData;
// File: Quadato.DorvaLix.MasterData/Quadato/DorvaLix/MasterData/MDSymbolPosition.cs
namespace Quadato.DorvaLix.MasterData { 
	public partial class MDSymbolPosition : System.IDisposable
	{

		#region Public

		public string SymbolLibraryName
		{
			// Token 0 holds the library name. Token 1 is not exposed by this class, and numbers
			// start at token 2.
			get { return getToken(0); }
			set { setToken(0, value); }
		}

		public int SymbolNumber
		{
			get
			{
				int retVal = 0;
				string tmpRetVal = getToken(2);
				// An empty token reads as 0. So does a non-numeric token, or one outside int
				// range: "12" gives 12, but "abc" or "3000000000" give 0. A stored 0 therefore
				// cannot be told apart from an unset value.
				if (string.IsNullOrEmpty(tmpRetVal) == false && int.TryParse(tmpRetVal, out retVal))
					return retVal;
				return 0;
			}
			set
			{
				// Written back as the plain decimal text of the int, which the getter parses
				// again.
				setToken(2, value.ToString());
			}
		}

		public int SymbolVariantNr
		{
			get
			{
				int retVal = 0;
				string tmpRetVal = getToken(3);
				// Same rule as SymbolNumber: empty, non-numeric or overflowing text reads as 0.
				if (string.IsNullOrEmpty(tmpRetVal) == false && int.TryParse(tmpRetVal, out retVal))
					return retVal;
				return 0;
			}
			set
			{
				setToken(3, value.ToString());
			}
		}

		public int RefPos
		{
			// Read-only: the position is fixed by the constructor and cannot change afterwards.
			get { return m_iPos; }
		}

		#endregion //Public

		#region Private

		private MDPart m_pMDPart = null;
		private int m_iPos = 0;

		#endregion //Private

		///<summary>
		///Reserved for inner use only.
		///</summary>
		internal MDSymbolPosition(MDPart pMDPart, int iPos)
		{
			// Keeps a reference to the owning part. Disposing this position does not release it.
			m_pMDPart = pMDPart;
			m_iPos = iPos;
		}

		///<summary>
		///Reserved for inner use only.
		///</summary>
		private void ReleaseManaged()
		{
		}

		///<summary>
		///Reserved for inner use only.
		///</summary>
		private void ReleaseUnmanaged()
		{
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// free managed objects
				this.ReleaseManaged();
				// Both release methods in this class are empty, so this Dispose frees nothing.
				return;
			}

			// Release unmanaged objects.
			this.ReleaseUnmanaged();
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
	} // class MDSymbolPosition

} // namespace Quadato.DorvaLix.MasterData
