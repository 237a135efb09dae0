using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Collections.Specialized;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using Quadato.DorvaLix.HEServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Graphics;
using Quadato.DorvaLix.DataModel.MasterData;

namespace Quadato.DorvaLix.HEServices
{
	/// <summary>
	/// Translate encapsulate functions for translating display languages
	/// </summary>
	public partial class Translate : IDisposable
	{

    /// <summary>
    /// Translate constructor
    /// </summary>
		public Translate()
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
		

		/// <summary>
		/// Remove a display language from a project
		/// </summary>
		/// <param name="pProject">The project</param>
		/// <param name="strLanguage">The Language to be removed, translated to ValueString.</param>
		/// <returns>true on success, else false.</returns>
		public Boolean RemoveProjectLanguage(Project pProject, String strLanguage)
		{
			StringCollection strCol = new StringCollection();

			// A single language is wrapped in a collection so that it reuses the batch removal
			// path.
			strCol.Add(strLanguage);
                      
      return RemoveProjectLanguages(pProject, strCol);

		}


		private String internalGetStringToDisplayInDialogs(MultiLangString oMLS, ISOCode.Language lang)
		{
			ISOCode.Language iLang = lang;

			// DoNotSpecify is replaced by the current dialog language of the frame before the
			// lookup.
			if (lang == ISOCode.Language.DoNotSpecify)
			{
				iLang = QUADATOFrame.Instance().DialogLanguage;
			}
			// oMLS is dereferenced here without a null check.
			return oMLS.GetStringToDisplay(iLang);
		}
		#region IDisposable Members

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Both branches call the same empty cleanup.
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
			GC.SuppressFinalize(this);
		}

		#endregion


	}




}
