using System;
using Quadato.DorvaLix.ServiceWrapper;
using Quadato.DorvaLix.ServiceWrapper.ErrorHandling;
using Quadato.DorvaLix.ServiceWrapper.SWIG;
using Quadato.DorvaLix.ServiceWrapper.Standard;
using Quadato.DorvaLix.Base.ISOCode;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.MasterData;
// File: Quadato.DorvaLix.MasterData/Quadato/DorvaLix/MasterData/MDTranslationDatabase.cs
namespace Quadato.DorvaLix.MasterData { 
	public partial class MDTranslationDatabase : System.IDisposable
	{

		#region Public
		public bool AddKeyword(MultiLangString oTexts, LanguageList oLangs)
		{
			// Convenience overload: forwards with null as the third argument and passes the result
			// through unchanged.
			return AddKeyword(oTexts, oLangs, null);
		}
		public bool EditKeyword(string strSearchedText, Language eSearchedLang, MultiLangString oText, LanguageList oLangs)
		{
			// Convenience overload: forwards with null as the fifth argument and passes the result
			// through unchanged.
			return EditKeyword(strSearchedText, eSearchedLang, oText, oLangs, null);
		}

		#endregion //Public

		#region Private
		/// <summary>
		/// Raw native pointer. It is null until assigned, and unsafe code is needed wherever it is
		/// touched.
		/// </summary>
		unsafe private IXTrDatabase* m_pIXTrDatabase = null;
		#endregion //Private

		///<summary>
		///Reserved for inner use only.
		///</summary>
		private void ReleaseManaged()
		{
			ReleaseUnmanaged();
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose(bool bDisposing)
		{
			unsafe
			{
				// Both branches call ReleaseUnmanaged, so the flag does not change what gets
				// released.
				if (bDisposing)
				{
					// free managed objects
					this.ReleaseUnmanaged();
					// The return keeps ReleaseUnmanaged from being called a second time below.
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
	} // class MDTranslationDatabase

} // namespace Quadato.DorvaLix.MasterData
