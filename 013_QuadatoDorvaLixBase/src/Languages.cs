using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security.Permissions;

namespace Quadato.DorvaLix.Base
{
	/*! 
	Summary:	Provides access to GUI languages information
	Returns:	N/A
	Details:	N/A
	*/
	public class Languages : IDisposable
	{
		public Languages()
		{
		}

		// Implementation of IDisposable
		private void Destroy()
		{
		}
		
		// Mimic C++ Destructor
		private void Release()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				Destroy();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			 GC.SuppressFinalize(this);
		}

		/*! 
		Summary:	Returns current GUI language
		Returns:	ISOCode
		Details:	N/A
		*/
		public unsafe ISOCode GuiLanguage
		{
			get
			{
				// If there is no language setting, 0 is cast to ISOCode.Language.
				int nLang = 0;

				ELanguage* pLang = Module1.GetLanguageSetting();
				if (pLang != null)
				{
					nLang = Module1.GetGuiLanguage(pLang);
				}

				return new ISOCode((ISOCode.Language)nLang);
			}
		}

		/*! 
		Summary:	Returns current alternative language used to display GUI data
		Returns:	ISOCode
		Details:	N/A
		*/
		public unsafe ISOCode AlternativeLanguage
		{
			get
			{
				int nLang = 0;

				ELanguage* pLang = Module1.GetLanguageSetting();
				if (pLang != null)
				{
					nLang = Module1.GetAlternativeLanguage(pLang);
				}

				return new ISOCode((ISOCode.Language)nLang);
			}
		}
				
		
		/*! 
		Summary:	Returns current GUI language
		Returns:	ISOCode
		Details:	N/A
		Deprecated!
		*/
		[Obsolete("This method was deprecated. Please use GuiLanguage instead")]
		public unsafe ISOCode HelpLanguage
		{
			get
			{
				int nLang = 0;

				ELanguage* pLang = Module1.GetLanguageSetting();
				if (pLang != null)
				{
					// Returns the GUI language, the same value as GuiLanguage.
					nLang = Module1.GetGuiLanguage(pLang);
				}

				return new ISOCode((ISOCode.Language)nLang);
			}
		}
	}
}
