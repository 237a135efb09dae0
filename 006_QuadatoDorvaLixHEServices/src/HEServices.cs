using System;
using System.Runtime.ExceptionServices;

namespace Quadato.DorvaLix.HEServices
{
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.EServices;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing.Printing;
using Quadato.DorvaLix.MasterData;

public partial class Print : IDisposable
{
	/// <summary>
	/// Target language for the next print. An empty string means no language was requested.
	/// </summary>
	private string m_strLanguage;
	/// <summary>
	/// Language to restore after printing. An empty string means there is nothing to restore, and
	/// restoreLanguage checks exactly that.
	/// </summary>
	private string m_strOrgLanguage;

	public Print()
	{
		// Both fields start empty, so restoreLanguage does nothing until an original language has
		// been saved.
		m_strLanguage = m_strOrgLanguage = "";
	}

	private partial class Parameters : IDisposable
	{
        /// <summary>
        /// Native parameter block. It is null until something assigns it, and it is released
        /// through CustomDispose.
        /// </summary>
        unsafe private OpaqueBlock58* m_pPrintParamIf;

		unsafe public Parameters()
		{
			// Starts as a null pointer, so code that releases the block can recognise that nothing
			// was allocated.
			m_pPrintParamIf = (OpaqueBlock58*)0;
		}
		/// <summary>
		/// Uses the same cleanup as Dispose, so both paths release the native block the same way.
		/// </summary>
		void CustomDestruction ()
		{
			CustomDispose();
		}
		/// <summary>
		/// The three-argument form always passes true as the fourth option.
		/// </summary>
		public void SetOptions(bool bSorted, bool bReverse, bool bToFile)
		{
			SetOptions(bSorted, bReverse, bToFile, true);
		}
		#region IDisposable Members
		/// <summary>
		/// In .NET Framework 4 and later, this attribute lets the method catch corrupted-state
		/// exceptions such as access violations from native code.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose( bool disposing )
		{
			// The disposing flag is ignored. Native cleanup runs the same way whether the call
			// comes from Dispose or from elsewhere.
			CustomDispose();
		}

		public void Dispose()
		{
			Dispose(true);
			// The object has already been cleaned up, so the finalizer does not need to run again.
			GC.SuppressFinalize(this);
		}

		#endregion
	}

	#region Pages
	/// <summary>
	/// Overloads without bPrintChangedPages pass false, so only the full page set is printed unless
	/// changed pages are asked for explicitly.
	/// </summary>
	public void Pages(string strPrinterName, ArrayList arrayPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile)
	{
		Pages(strPrinterName, arrayPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	/// <summary>
	/// Overloads that take a language store it in m_strLanguage and then call the matching overload
	/// without a language argument.
	/// </summary>
	public void Pages(string strPrinterName, ArrayList arrayPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, string strLanguage)
	{
		// The language is kept in a field rather than passed on. It stays set after this call and
		// is reused by later calls on the same instance until restoreLanguage clears it.
		m_strLanguage = strLanguage;
		Pages(strPrinterName, arrayPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Pages(string strPrinterName, PrinterSettings pSettings, ArrayList arrayPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile)
	{
		Pages(strPrinterName, pSettings, arrayPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Pages(string strPrinterName, PrinterSettings pSettings, ArrayList arrayPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Pages(strPrinterName, pSettings, arrayPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Pages(string strPrinterName, ArrayList arrayPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Pages(strPrinterName, arrayPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
	}
	public void Pages(string strPrinterName, PrinterSettings pSettings, ArrayList arrayPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Pages(strPrinterName, pSettings, arrayPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
	}

	public void Pages(string strPrinterName, string strFullLinkFileName, StringCollection colPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile)
	{
		Pages(strPrinterName, strFullLinkFileName, colPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Pages(string strPrinterName, string strFullLinkFileName, StringCollection colPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Pages(strPrinterName, strFullLinkFileName, colPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Pages(string strPrinterName, PrinterSettings pSettings, string strFullLinkFileName, StringCollection colPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile)
	{
		Pages(strPrinterName, pSettings, strFullLinkFileName, colPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Pages(string strPrinterName, PrinterSettings pSettings, string strFullLinkFileName, StringCollection colPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Pages(strPrinterName, pSettings, strFullLinkFileName, colPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Pages(string strPrinterName, string strFullLinkFileName, StringCollection colPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Pages(strPrinterName, strFullLinkFileName, colPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
	}
	public void Pages(string strPrinterName, PrinterSettings pSettings, string strFullLinkFileName, StringCollection colPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Pages(strPrinterName, pSettings, strFullLinkFileName, colPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
	}
	#endregion

	#region Project
	/// <summary>
	/// Project overloads follow the same pattern as Pages. Omitting bPrintChangedPages means false,
	/// and a language argument is stored in m_strLanguage before delegating.
	/// </summary>
	public void Project(string strPrinterName, Project pProject, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile)
	{
		Project(strPrinterName, pProject, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Project(string strPrinterName, Project pProject, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Project(strPrinterName, pProject, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Project(string strPrinterName, PrinterSettings pSettings, Project pProject, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile)
	{
		Project(strPrinterName, pSettings, pProject, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Project(string strPrinterName, PrinterSettings pSettings, Project pProject, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Project(strPrinterName, pSettings, pProject, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Project(string strPrinterName, Project pProject, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Project(strPrinterName, pProject, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
	}
	public void Project(string strPrinterName, PrinterSettings pSettings, Project pProject, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Project(strPrinterName, pSettings, pProject, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
	}

	public void Project(string strPrinterName, string strFullLinkFileName, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile)
	{
		Project(strPrinterName, strFullLinkFileName, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Project(string strPrinterName, string strFullLinkFileName, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Project(strPrinterName, strFullLinkFileName, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Project(string strPrinterName, PrinterSettings pSettings, string strFullLinkFileName, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile)
	{
		Project(strPrinterName, pSettings, strFullLinkFileName, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Project(string strPrinterName, PrinterSettings pSettings, string strFullLinkFileName, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Project(strPrinterName, pSettings, strFullLinkFileName, dNumber, bPrintCollate, bPrintReverse, strTargetFile, false);
	}
	public void Project(string strPrinterName, string strFullLinkFileName, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Project(strPrinterName, strFullLinkFileName, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
	}
	public void Project(string strPrinterName, PrinterSettings pSettings, string strFullLinkFileName, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages, string strLanguage)
	{
		m_strLanguage = strLanguage;
		Project(strPrinterName, pSettings, strFullLinkFileName, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
	}
	#endregion

	#region custom defined
	/// <summary>
	/// Puts the project back into the language saved in m_strOrgLanguage. An empty m_strOrgLanguage
	/// means there is nothing to restore, so the call does nothing.
	/// </summary>
	private void restoreLanguage(string strFullLinkFileName)
	{
		// setze die gespeicherte Sprache
		if (m_strOrgLanguage != "")
		{
			Translate t = new Translate();
			// The displayed language must be set before TranslateProject runs, because the
			// translation uses whatever displayed language is current at that point.
			t.SetDisplayedLanguages(strFullLinkFileName, m_strOrgLanguage);
			t.TranslateProject(strFullLinkFileName);
			// Both fields are cleared afterwards, so a second call does nothing until a new
			// original language is saved. A later print without a language overload then starts
			// from an empty language.
			m_strOrgLanguage = "";
			m_strLanguage = "";
		}
	}
	#endregion


	#region IDisposable Members
	/// <summary>
	/// Nothing is released here. The attribute only allows corrupted-state exceptions to be caught
	/// in this method.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose(bool disposing )
	{
	}

	public void Dispose()
	{
		Dispose(true);
		// Dispose holds no state to release, so the finalizer is suppressed at once.
		GC.SuppressFinalize(this);
	}

	#endregion
}

public partial class Renumber : IDisposable
{
	#region Enumeration

	public class Enums
	{
		#region DeviceTags
		/// <summary>
		/// The values are powers of two, so they can be combined as flags, for example PostNumerate
		/// | NumerateCables = 5.
		/// </summary>
		public enum DeviceTags
		{
			/// <summary>
			/// Post-numerate terminals in cubicles and device.
			/// </summary>
			PostNumerate = 1,
			/// <summary>
			/// Device with automatically numerated terminals are numbered as well if PostNumerate is marked, what can be undersired.
			/// </summary>
			OmitNumeratedBySPS = 2,
			/// <summary>
			/// Use only by TerminalsEx with Category Cable
			/// Automatically numerates cables. It refers the cable numbering as given in the start- and
			/// destination device.
			/// </summary>
			NumerateCables = 4
		}
		#endregion

		#region Dev
		/// <summary>
		/// Bit flags from 0x0001 to 0x0040, meant to be OR-ed together. Example: ClampParts |
		/// CableParts = 0x0006.
		/// </summary>
		public enum Parts
		{
			/// <summary>
			/// Default
			/// Only For device tags in racks or offpage connection
			/// </summary>
			DeviceTagsWithoutPartNumber = 0x0001,
			/// <summary>
			/// Only For device tags in racks or offpage connection
			/// </summary>
			ClampParts = 0x0002,
			/// <summary>
			/// Only For device tags in racks or offpage connection
			/// </summary>
			CableParts = 0x0004,
			/// <summary>
			/// Switch off renumerating of the parts
			/// </summary>
			ConnectionParts = 0x0008,
			/// <summary>
			/// Only For device tags in racks or offpage connection
			/// </summary>
			CableProjectParts = 0x0010,
			/// <summary>
			/// Only For device tags in racks or offpage connection
			/// </summary>
			PinAndJackParts = 0x0020,
			/// <summary>
			/// Only For device tags in racks or offpage connection
			/// </summary>
			BusBarConnectorParts = 0x0040
		}
		#endregion

		#region TerminalsSequence
		/// <summary>
		/// With this parameter you can determine in which sequence the renumbering is to be executed:
		/// </summary>
		public enum TerminalsSequence
		{
			/// <summary>
			/// Collector - Page - Cable - Level
			/// </summary>
			Collector = 0,
			/// <summary>
			/// Page - Collector - Cable - Level
			/// </summary>
			Page = 1,
			/// <summary>
			/// Cable - Collector - level
			/// </summary>
			Cable = 2,
			/// <summary>
			/// Level - Cable - Collector
			/// </summary>
			Level = 3
		}
		#endregion

		#region TerminalsPotential
		/// <summary>
		/// With this parameter you can determine if either N, PE or SH may keep their 
		/// numbers or if they have to be changed as well
		/// </summary>
		public enum TerminalsPotential
		{
			/// <summary>
			/// N, PE, SH - numbers to be changed
			/// </summary>
			IgnoreNumbering = 0, 
			/// <summary>
			/// The function keeps their existing numbers
			/// </summary>
			PositionKeep = 1,
			/// <summary>
			/// A autonumbering of the function starts
			/// </summary>
			Numbering = 2
		}
		#endregion

		#region MultipleTerminals
		/// <summary>
		/// With this parameter you can determine if every terminal has to get the same number.
		/// </summary>
		public enum MultipleTerminals
		{
			/// <summary>
			/// A multiple terminal point don't get any new number
			/// </summary>
			DontModify = 0,
			/// <summary>
			/// Every terminal has the same number
			/// </summary>
			NumberSame = 1,
			/// <summary>
			/// Every terminal get its own number.
			/// </summary>
			NumberIndividually = 2
		}
		#endregion

		#region TerminalsWithAlphabeticalCharacters
		/// <summary>
		/// With this parameter you can determine if the numbering application has to ignore them.
		/// </summary>
		public enum TerminalsWithAlphabeticalCharacters
		{
			/// <summary>
			/// The numbering application ignores alphabetical values in numbers
			/// </summary>
			DontModify = 0,
			/// <summary>
			/// Alphabetical values will not changed
			/// </summary>
			KeepAlphabeticalElements = 1,
			/// <summary>
			/// The numbering application will numbering alphabetical values.
			/// </summary>
			Number = 2
		}
		#endregion

		#region Obsolete Terminals
		/// <summary>
		/// Deprecated
		/// </summary>
		[Obsolete("This enum is deprecated and will be removed in the future."), EditorBrowsable(EditorBrowsableState.Never)]
		public enum Terminals
		{
			/// <summary>
			/// Kept only so that existing callers still compile. The values are single bits and can
			/// be combined.
			/// </summary>
			PostNumerate = 1,
			/// <summary>
			/// Terminals are numbered automatically by the SPS in the symbol Variant.
			/// This function informs you about the numbering. If you have used AutoNumbering in the Symbol Variant dialog box, confirm to finish.
			/// </summary>
			NumerateBySPS = 2,
			/// <summary>
			/// When this option is set, multiple screw terminals of a terminal point also get a new connection point designation.
			/// </summary>
			NumerateMultipleTerminals = 4,
			/// <summary>
			/// If this option is set, parts of the connection points, that are consist of alpha and numeric elements, aren't changed.
			/// (Installation variant parts are used for describing the multiple terminals.)
			/// </summary>
			KeepAlphaNumericParts = 8
		}
		#endregion

		#region Extent
		/// <summary>
		/// Automatic numbering can be carried out either for all selected terminal strips or for all  terminal strips in the project
		/// </summary>
		public enum Extent
		{
			/// <summary>
			/// Only Selected
			/// </summary>
			Selected = 0,
			/// <summary>
			/// All
			/// </summary>
			AllSelectedTerminalStrips = 1
		}
		#endregion

		#region SoftDev
		public enum NumberingDirection3D
		{
			/// <summary>
			/// Default, terminals are numbered from the bottom to the top left to right
			/// </summary>
			Automatic = 1,
			/// <summary>
			/// Numbering of terminals following the exact placement
			/// </summary>
			Succession = 2
		}
		#endregion

		#region PlugsSequence
		/// <summary>
		/// Determines the renumbering sequence.
		/// </summary>
		public enum PlugsSequence
		{
			/// <summary>
			/// Collector, page, cable
			/// </summary>
			Collector = 0,
			/// <summary>
			/// Top down (page, function Z, function Y,..)
			/// </summary>
			Page = 1,
			/// <summary>
			/// Crosswise (function Z at page 3,function Z at page 4, ...)
			/// </summary>
			Cable = 2
		}
		#endregion

		#region SubPages
		/// <summary>
		/// Determines the modus of numbering of the functions on subpages.
		/// </summary>
		public enum SubPages
		{
			/// <summary>
			/// Do not modify function on sub-page
			/// </summary>
			Retain = 0,
			/// <summary>
			/// Renumber function on sub-page following the main page numbering scheme.
			/// </summary>
			ConsecutiveNumbering = 1,
			/// <summary>
			/// All the the functions that are located on a subpage are renumbered as a main page;
			/// The notation is made of the concatenation of the Main page, PageName field and sub-page, 
			/// Example: Main page 1, enumeration = A, sub-page field = B. The numerated functions notation is A1.B.
			/// </summary>
			ConvertIntoMainPages = 2
		}
		#endregion

		#region DeviceTagsOverWriteNumberingByPLC
		public enum DeviceTagsWithPLCOverwrition
		{
			/// <summary>
			/// Terminals numbers with SPS as well as terminals with automatic and manual numbering are overwritten.
			/// This option also works if the properties of a terminal are 'Number by PLC/SPS'
			/// </summary>
			All = 0,
			/// <summary>
			/// Default
			/// Only terminals with manual or automatic numbering are overwritten, SPS managed numbering are untouched.
			/// </summary>
			MarkedAsNumeratedByPLC = 1,
			/// <summary>
			/// A value beyond the two documented overwrite modes, kept with its number 2.
			/// </summary>
			PostNumeration = 2
		}
		#endregion
	}
	#endregion

	public Renumber()
	{
	}



	#region PartsListPositions
	/// <summary>
	/// Overloads without the final flag pass false.
	/// </summary>
	public void PartsListPositions(Project pProject, int ePartsKind, int nStartValue, int nIncrement, int nFieldWidth, string strSortingSchema)
	{
		PartsListPositions(pProject, ePartsKind, nStartValue, nIncrement, nFieldWidth, strSortingSchema, false);
	}
	/// <summary>
	/// Without a sorting schema, the overload without a schema is called.
	/// </summary>
	public void PartsListPositions(Project pProject, int ePartsKind, int nStartValue, int nIncrement, int nFieldWidth)
	{
		PartsListPositions(pProject, ePartsKind, nStartValue, nIncrement, nFieldWidth, false);
	}
	public void PartsListPositions(string strFullLinkFileName, int ePartsKind, int nStartValue, int nIncrement, int nFieldWidth, string strSortingSchema)
	{
		PartsListPositions(strFullLinkFileName, ePartsKind, nStartValue, nIncrement, nFieldWidth, strSortingSchema, false);
	}
	public void PartsListPositions(string strFullLinkFileName, int ePartsKind, int nStartValue, int nIncrement, int nFieldWidth)
	{
		PartsListPositions(strFullLinkFileName, ePartsKind, nStartValue, nIncrement, nFieldWidth, false);
	}
	#endregion

	#region Terminals
	public void Terminals(Function[] terminals, Renumber.Enums.TerminalsSequence eSequence, Renumber.Enums.Extent ext,
		Renumber.Enums.TerminalsPotential ePotential_N, Renumber.Enums.TerminalsPotential ePotential_PE, Renumber.Enums.TerminalsPotential ePotential_SH, Renumber.Enums.MultipleTerminals eMultipleTerminals,
		Renumber.Enums.TerminalsWithAlphabeticalCharacters eTerminalsWithAlphabeticalCharacters, string strScheme, int nStartValue, int nIncrement, string strPrefix, string strSufix, bool bOnlyNumberMarkedOnes,
		bool bAlsoNumberedByPLC)
	{
		// Both trailing options are passed as false.
		Terminals(terminals, eSequence, ext, ePotential_N, ePotential_PE, ePotential_SH, eMultipleTerminals, eTerminalsWithAlphabeticalCharacters,
			strScheme, nStartValue, nIncrement, strPrefix, strSufix, bOnlyNumberMarkedOnes, bAlsoNumberedByPLC, false, false);
	}

	public void Terminals(Project pProject, Renumber.Enums.TerminalsSequence eSequence, 
		Renumber.Enums.TerminalsPotential ePotential_N, Renumber.Enums.TerminalsPotential ePotential_PE, Renumber.Enums.TerminalsPotential ePotential_SH, Renumber.Enums.MultipleTerminals eMultipleTerminals, 
		Renumber.Enums.TerminalsWithAlphabeticalCharacters eTerminalsWithAlphabeticalCharacters, string strScheme, int nStartValue, int nIncrement, string strPrefix, string strSufix, 
		bool bOnlyNumberMarkedOnes, bool bAlsoNumberedByPLC)
	{
		// Both trailing options are passed as false, the same as the function-array form.
		Terminals(pProject, eSequence, ePotential_N, ePotential_PE, ePotential_SH, eMultipleTerminals, eTerminalsWithAlphabeticalCharacters, strScheme, 
			nStartValue, nIncrement, strPrefix, strSufix, bOnlyNumberMarkedOnes, bAlsoNumberedByPLC, false, false);
	}
	#endregion

	#region Plugs
	public void Plugs(Function[] pFunctions, Renumber.Enums.PlugsSequence eSequence, Renumber.Enums.TerminalsPotential ePotential_N,
		Renumber.Enums.TerminalsPotential ePotential_PE, Renumber.Enums.TerminalsPotential ePotential_SH, bool bKeepAlphanumeric,
		string strScheme, int nStartValue, int nIncrement)
	{
		// The two extra options default to false for plugs as well.
		Plugs(pFunctions, eSequence, ePotential_N, ePotential_PE, ePotential_SH, bKeepAlphanumeric, 
			strScheme, nStartValue, nIncrement, false, false);
	}

	public void Plugs(Project pProject, Renumber.Enums.PlugsSequence eSequence, 
		Renumber.Enums.TerminalsPotential ePotential_N, Renumber.Enums.TerminalsPotential ePotential_PE, Renumber.Enums.TerminalsPotential ePotential_SH, bool bKeepAlphanumeric, string strScheme, int nStartValue, 
		int nIncrement)
	{
		Plugs(pProject, eSequence, ePotential_N, ePotential_PE, ePotential_SH, bKeepAlphanumeric, 
			strScheme, nStartValue, nIncrement, false, false);
	}
	#endregion

	#region PagesSupplementaryField
	/// <summary>
	/// Passes 0 as the third argument, between propID and nStartValue.
	/// </summary>
	public void PagesSupplementaryField(Page[] arrPages, int propID, uint nStartValue, uint nNumberOfDigits )
	{
		PagesSupplementaryField(arrPages, propID, 0, nStartValue, nNumberOfDigits);
	}
	#endregion


	#region IDisposable Members
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose(bool disposing )
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion
}

public partial class ProjectManagement : IDisposable
{
	#region Enumeration
	/// <summary>
	/// Complete starts at 1, so 0 is not a valid mode.
	/// </summary>
	public enum SynchronizationMode
	{
		/// <summary>
		/// Complete 
		/// </summary>
		Complete = 1,
		/// <summary>
		/// Update 
		/// </summary>
		Update = 2
	}

	/// <summary>
	/// Choose the distributation medium.
	/// </summary>
	public enum Medium
	{
		/// <summary>
		/// The project video metafile is stored to a file that you specify.
		/// </summary>
		File = 0,
		/// <summary>
		/// The project video metafile is stored temporarily in your Quadato path under: [Eplandir]\Quadato21\Programs\Temp\ and is sent to the email recipient specified in Scheme.
		/// </summary>
		Email = 1
	}
	#endregion

	public ProjectManagement()
	{
	}

	#region DoProjectInspection
	/// <summary>
	/// The comparison runs with empty settings, output and scheme paths. Only the boolean switches
	/// decide what is compared.
	/// </summary>
	public bool DoProjectInspection(Project oProject, Project oRefProject, bool bCompareSettings, bool bCompareProperties, bool bDoVerification, bool bComparePrjStructure,
		bool bCompareLayers, bool bReportNewLayers, bool bStopOnFirstDifference)
	{
		string strProjectFilesSettingsPath = "";
		string strOutFilePath = "";
		string strOutFileSchemePath = "";
		return DoProjectInspection(oProject, oRefProject, bCompareSettings, strProjectFilesSettingsPath, bCompareProperties, strOutFilePath, bDoVerification, strOutFileSchemePath, bComparePrjStructure,
			bCompareLayers, bReportNewLayers, bStopOnFirstDifference);
	}
	#endregion

	#region PublishProject
	public void PublishProject(Project oProject, ProjectManagement.Medium eMedium, string strFileName, string strFolderPath, string strScheme)
	{
		// Same as PublishProjectForSmartWiring except that the last flag is false.
		internalPublishProject(oProject, eMedium, strFileName, strFolderPath, strScheme, false);
	}
	public void PublishProjectForSmartWiring(Project oProject, ProjectManagement.Medium eMedium, string strFileName, string strFolderPath, string strScheme)
	{
		// The last flag set to true is the only difference from PublishProject.
		internalPublishProject(oProject, eMedium, strFileName, strFolderPath, strScheme, true);
	}
	#endregion


	#region IDisposable Members
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose( bool disposing )
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion
}

public class Reports : IDisposable
{
	public Reports()
	{
	}

	#region custom defined
	/// <summary>
	/// Collects into colTemplateNumbers the sub-node numbers of oNode whose "Name" setting appears
	/// in colTemplates. It returns true when at least as many numbers were collected as there are
	/// template names. With an empty colTemplates the result is true, because 0 &gt;= 0.
	/// </summary>
	private bool CheckSubNodesForTemplates(ProjectSettingNode oNode, StringCollection colTemplates, StringCollection colTemplateNumbers)
	{
		// The output collection is cleared first, so numbers left over from an earlier call never
		// count towards the result.
		colTemplateNumbers.Clear();
		StringCollection colNodes = new StringCollection();
		oNode.GetListOfNodes(ref colNodes, false);
		foreach (string strCurrentNodeNumber in colNodes)
		{
			// Frage den Namen des aktuellen SubNodes ab
			string strTemplateName = oNode.GetSubNode(strCurrentNodeNumber).GetStringSetting("Name", 0);
			// und ob dieser in der mitgegebenen Collection enthalten ist
			if ((!string.IsNullOrEmpty(strTemplateName)) && (colTemplates.Contains(strTemplateName)) && (!colTemplateNumbers.Contains(strCurrentNodeNumber)))
			{
				colTemplateNumbers.Add(strCurrentNodeNumber);
			}
		}
		// The count is compared against names, not matched name by name. Example: templates {A, B}
		// with sub-nodes 1 and 2 both named A gives 2 >= 2, so the result is true.
		if (colTemplateNumbers.Count >= colTemplates.Count)
			return true;
		else
			return false;
	}
	#endregion

	#region IDisposable Members
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose( bool disposing )
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion
}

public partial class Restore : IDisposable {
	public Restore()
	{
	}

	#region Projekt
	/// <summary>
	/// Passes 1 as the final argument to the full overload.
	/// </summary>
	public void Project(StringCollection strColArchivenames, string strRestorePath, string strProjectName, bool bUnpackProjects, bool bQuietMode)
	{
		Project(strColArchivenames, strRestorePath, strProjectName, bUnpackProjects, bQuietMode, 1);
	}
	#endregion

	#region IDisposable Members
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose( bool disposing )
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion
}

}
