// The workers of the services in HEServices.cs: printing, renumbering, project inspection and
// publishing, and restore of projects. Each hands the job to the host (the native core) with the project's objects.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.IO;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.NativeCore.EServices;
using Quadato.NativeCore.HEServices;

namespace Quadato.DorvaLix.HEServices
{
  public partial class Print
  {
    private partial class Parameters
    {
      /// <summary>Sets the print options into the native parameter block (made on first use).</summary>
      /// <param name="bPrintAllPages"><c>false</c> prints only the pages marked changed.</param>
      public unsafe void SetOptions(bool bSorted, bool bReverse, bool bToFile, bool bPrintAllPages)
      {
        // The native block is made only when it is still null. A second call reuses the same block
        // and overwrites its four flags.
        if (m_pPrintParamIf == null)
          m_pPrintParamIf = NativeHandle.New<OpaqueBlock58>(NativeHEServices.NewPrintOptions());
        // Each flag is written through the handle into the native block, so Options returns these
        // values later.
        PrintOptions options = NativeHandle.Get<PrintOptions>(m_pPrintParamIf);
        options.Sorted = bSorted;
        options.Reverse = bReverse;
        options.ToFile = bToFile;
        options.AllPages = bPrintAllPages;
      }

      /// <summary>
      /// Read this only after SetOptions has made the block, because m_pPrintParamIf stays null
      /// until then.
      /// </summary>
      internal unsafe PrintOptions Options => NativeHandle.Get<PrintOptions>(m_pPrintParamIf);

      /// <summary>Releases the native parameter block.</summary>
      private unsafe void CustomDispose()
      {
        // Nulling the field after Delete means a later SetOptions on the same object makes a fresh
        // block instead of using a freed one.
        NativeHandle.Delete(m_pPrintParamIf);
        m_pPrintParamIf = null;
      }
    }

    /// <summary>
    /// Prints the pages of the open project: in the language asked for (the project is translated into it and back
    /// afterwards), into the target file when one is given.
    /// </summary>
    private void print(ushort nProjectId, ObjectState[] pages, string strPrinterName, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages)
    {
      // The project's link file path is looked up once. Translation, and the language restore in
      // the finally block, both work on that path.
      string strFullLinkFileName = NativeHEServices.GetProjectFile(nProjectId);
      // Only a non-empty m_strLanguage sets off translation. With null or "" the pages print in
      // the languages the project already shows.
      if (!string.IsNullOrEmpty(m_strLanguage))
      {
        // The languages shown before translation are kept in m_strOrgLanguage before
        // SetDisplayedLanguages changes them.
        m_strOrgLanguage = NativeHEServices.GetDisplayedLanguages(nProjectId);
        Translate t = new Translate();
        // The order matters. SetDisplayedLanguages must run before TranslateProject, because
        // TranslateProject reads its target languages back from the host.
        t.SetDisplayedLanguages(strFullLinkFileName, m_strLanguage);
        t.TranslateProject(strFullLinkFileName);
      }
      try
      {
        using (Parameters parameters = new Parameters())
        {
          // Two options are derived rather than passed through. A non-empty target file turns on
          // ToFile, and AllPages is the inverse of bPrintChangedPages. For example, strTargetFile
          // "out.pdf" with bPrintChangedPages true gives ToFile true and AllPages false.
          parameters.SetOptions(bPrintCollate, bPrintReverse, !string.IsNullOrEmpty(strTargetFile), !bPrintChangedPages);
          // PrintPages runs inside the using block, so the parameters are disposed only after the
          // host has printed.
          NativeHEServices.PrintPages(strPrinterName, pages, dNumber, parameters.Options, strTargetFile);
        }
      }
      finally
      {
        // This sits in finally, so the language is restored even when PrintPages throws.
        restoreLanguage(strFullLinkFileName);
      }
    }

    public void Pages(string strPrinterName, ArrayList arrayPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages)
    {
      // Passes a null PrinterSettings and forwards to the overload that takes one.
      Pages(strPrinterName, null, arrayPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
    }

    public void Pages(string strPrinterName, PrinterSettings pSettings, ArrayList arrayPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages)
    {
      // An empty list returns without printing and without touching the project's languages.
      if (arrayPages.Count == 0)
        return;
      // The project id comes from the first element only, so every page in the list is taken to
      // belong to that page's project. Each element must be a Page, or the cast throws.
      print(HostObjects.ProjectId(((Page)arrayPages[0]).Project), HostObjects.Pages(arrayPages), strPrinterName, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
    }

    public void Pages(string strPrinterName, string strFullLinkFileName, StringCollection colPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages)
    {
      Pages(strPrinterName, null, strFullLinkFileName, colPages, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
    }

    public void Pages(string strPrinterName, PrinterSettings pSettings, string strFullLinkFileName, StringCollection colPages, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages)
    {
      // The page names in colPages are resolved against the open project of this link file.
      ushort nId = HostObjects.ProjectId(strFullLinkFileName);
      print(nId, HostObjects.Pages(nId, colPages), strPrinterName, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
    }

    public void Project(string strPrinterName, Project pProject, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages)
    {
      Project(strPrinterName, null, pProject, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
    }

    public void Project(string strPrinterName, PrinterSettings pSettings, Project pProject, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages)
    {
      // Passes null instead of page names to HostObjects.Pages, where the page overloads pass a
      // collection. The resolved pages go to the same print path.
      ushort nId = HostObjects.ProjectId(pProject);
      print(nId, HostObjects.Pages(nId, null), strPrinterName, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
    }

    public void Project(string strPrinterName, string strFullLinkFileName, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages)
    {
      Project(strPrinterName, null, strFullLinkFileName, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
    }

    public void Project(string strPrinterName, PrinterSettings pSettings, string strFullLinkFileName, int dNumber, bool bPrintCollate, bool bPrintReverse, string strTargetFile, bool bPrintChangedPages)
    {
      // Same as the Project overload above, but the project is found by its link file path.
      ushort nId = HostObjects.ProjectId(strFullLinkFileName);
      print(nId, HostObjects.Pages(nId, null), strPrinterName, dNumber, bPrintCollate, bPrintReverse, strTargetFile, bPrintChangedPages);
    }
  }

  public partial class Translate
  {
    /// <summary>Sets the languages (separated by ";") the texts of the open project of the link file are displayed in.</summary>
    public void SetDisplayedLanguages(string strFullLinkFileName, string strDisplayedLanguages)
    {
      // The project is resolved from the link file on every call. The languages string is passed
      // to the host unchanged.
      NativeHEServices.SetDisplayedLanguages(HostObjects.ProjectId(strFullLinkFileName), strDisplayedLanguages);
    }

    /// <summary>Has the host translate the texts of the open project of the link file into its displayed languages.</summary>
    public void TranslateProject(string strFullLinkFileName)
    {
      ushort nId = HostObjects.ProjectId(strFullLinkFileName);
      // The target languages are read back from the host at this point, so they are whatever
      // SetDisplayedLanguages set last.
      NativeHEServices.RunJob("TranslateProject", nId, NativeHEServices.GetDisplayedLanguages(nId));
    }
  }

  public partial class Renumber
  {
    public void PartsListPositions(Project pProject, int ePartsKind, int nStartValue, int nIncrement, int nFieldWidth, string strSortingSchema, bool bOnlySelected)
    {
      // Every argument goes in order into the host's RenumberPartsListPositions job, keyed by the
      // project's id.
      NativeHEServices.RunJob("RenumberPartsListPositions", HostObjects.ProjectId(pProject), ePartsKind, nStartValue, nIncrement, nFieldWidth, strSortingSchema, bOnlySelected);
    }

    public void PartsListPositions(Project pProject, int ePartsKind, int nStartValue, int nIncrement, int nFieldWidth, bool bOnlySelected)
    {
      // Passes "" as the sorting schema, so this overload differs from the full one only in that
      // argument.
      PartsListPositions(pProject, ePartsKind, nStartValue, nIncrement, nFieldWidth, "", bOnlySelected);
    }

    public void PartsListPositions(string strFullLinkFileName, int ePartsKind, int nStartValue, int nIncrement, int nFieldWidth, string strSortingSchema, bool bOnlySelected)
    {
      // Same job as the Project overload, with the project resolved from its link file path.
      NativeHEServices.RunJob("RenumberPartsListPositions", HostObjects.ProjectId(strFullLinkFileName), ePartsKind, nStartValue, nIncrement, nFieldWidth, strSortingSchema, bOnlySelected);
    }

    public void PartsListPositions(string strFullLinkFileName, int ePartsKind, int nStartValue, int nIncrement, int nFieldWidth, bool bOnlySelected)
    {
      // Passes "" as the sorting schema, like the Project overload without one.
      PartsListPositions(strFullLinkFileName, ePartsKind, nStartValue, nIncrement, nFieldWidth, "", bOnlySelected);
    }

    public void Terminals(Function[] terminals, Renumber.Enums.TerminalsSequence eSequence, Renumber.Enums.Extent ext,
      Renumber.Enums.TerminalsPotential ePotential_N, Renumber.Enums.TerminalsPotential ePotential_PE, Renumber.Enums.TerminalsPotential ePotential_SH, Renumber.Enums.MultipleTerminals eMultipleTerminals,
      Renumber.Enums.TerminalsWithAlphabeticalCharacters eTerminalsWithAlphabeticalCharacters, string strScheme, int nStartValue, int nIncrement, string strPrefix, string strSufix, bool bOnlyNumberMarkedOnes,
      bool bAlsoNumberedByPLC, bool bPrefixSuffixOnlyForNumbers, bool bKeepSubTerminals)
    {
      // An empty array returns early. The check is needed because the project is read from
      // terminals[0].
      if (terminals.Length == 0)
        return;
      // The project comes from the first terminal and the object ids from all of them, so every
      // terminal is taken to lie in that one project.
      NativeHEServices.RunJob("RenumberTerminals", HostObjects.ProjectId(terminals[0].Project), HostObjects.ObjectIds(terminals), eSequence, ext, ePotential_N, ePotential_PE, ePotential_SH,
        eMultipleTerminals, eTerminalsWithAlphabeticalCharacters, strScheme, nStartValue, nIncrement, strPrefix, strSufix, bOnlyNumberMarkedOnes, bAlsoNumberedByPLC,
        bPrefixSuffixOnlyForNumbers, bKeepSubTerminals);
    }

    public void Terminals(Project pProject, Renumber.Enums.TerminalsSequence eSequence,
      Renumber.Enums.TerminalsPotential ePotential_N, Renumber.Enums.TerminalsPotential ePotential_PE, Renumber.Enums.TerminalsPotential ePotential_SH, Renumber.Enums.MultipleTerminals eMultipleTerminals,
      Renumber.Enums.TerminalsWithAlphabeticalCharacters eTerminalsWithAlphabeticalCharacters, string strScheme, int nStartValue, int nIncrement, string strPrefix, string strSufix,
      bool bOnlyNumberMarkedOnes, bool bAlsoNumberedByPLC, bool bPrefixSuffixOnlyForNumbers, bool bKeepSubTerminals)
    {
      // Passes null object ids and always uses Extent.AllSelectedTerminalStrips, because this
      // overload has no extent parameter.
      NativeHEServices.RunJob("RenumberTerminals", HostObjects.ProjectId(pProject), null, eSequence, Renumber.Enums.Extent.AllSelectedTerminalStrips, ePotential_N, ePotential_PE,
        ePotential_SH, eMultipleTerminals, eTerminalsWithAlphabeticalCharacters, strScheme, nStartValue, nIncrement, strPrefix, strSufix, bOnlyNumberMarkedOnes, bAlsoNumberedByPLC,
        bPrefixSuffixOnlyForNumbers, bKeepSubTerminals);
    }

    public void Plugs(Function[] pFunctions, Renumber.Enums.PlugsSequence eSequence, Renumber.Enums.TerminalsPotential ePotential_N,
      Renumber.Enums.TerminalsPotential ePotential_PE, Renumber.Enums.TerminalsPotential ePotential_SH, bool bKeepAlphanumeric,
      string strScheme, int nStartValue, int nIncrement, bool bOnlyNumberMarkedOnes, bool bKeepSubPins)
    {
      // Returns early on an empty array, because the next line reads pFunctions[0].
      if (pFunctions.Length == 0)
        return;
      // The argument order must match the host's RenumberPlugs job. It has no extent or prefix and
      // suffix, unlike RenumberTerminals.
      NativeHEServices.RunJob("RenumberPlugs", HostObjects.ProjectId(pFunctions[0].Project), HostObjects.ObjectIds(pFunctions), eSequence, ePotential_N, ePotential_PE, ePotential_SH,
        bKeepAlphanumeric, strScheme, nStartValue, nIncrement, bOnlyNumberMarkedOnes, bKeepSubPins);
    }

    public void Plugs(Project pProject, Renumber.Enums.PlugsSequence eSequence,
      Renumber.Enums.TerminalsPotential ePotential_N, Renumber.Enums.TerminalsPotential ePotential_PE, Renumber.Enums.TerminalsPotential ePotential_SH, bool bKeepAlphanumeric, string strScheme, int nStartValue,
      int nIncrement, bool bOnlyNumberMarkedOnes, bool bKeepSubPins)
    {
      // Passes null instead of object ids, where the array overload passes the ids of its
      // functions.
      NativeHEServices.RunJob("RenumberPlugs", HostObjects.ProjectId(pProject), null, eSequence, ePotential_N, ePotential_PE, ePotential_SH,
        bKeepAlphanumeric, strScheme, nStartValue, nIncrement, bOnlyNumberMarkedOnes, bKeepSubPins);
    }

    /// <summary>Numbers the property of the pages, from the start value on, with that many digits.</summary>
    public void PagesSupplementaryField(Page[] arrPages, int propID, int nIndex, uint nStartValue, uint nNumberOfDigits)
    {
      // The counter starts at nStartValue and rises by one per page, in array order. Digits come
      // only from padding, so PadLeft never shortens a value: start 7 with 3 digits gives "007",
      // "008", while 1234 with 3 digits stays "1234".
      uint nValue = nStartValue;
      foreach (Page page in arrPages)
      {
        // Each page's property is set directly at index nIndex. No host job runs for this.
        page.Properties.setProp((AnyPropertyId)propID, nIndex, nValue.ToString().PadLeft((int)nNumberOfDigits, '0'));
        nValue++;
      }
    }
  }

  public partial class ProjectManagement
  {
    /// <summary>
    /// Inspects the project: its checks are run when asked (offline); compared with the reference project when one
    /// is given. True when the project holds what the reference project holds.
    /// </summary>
    public bool DoProjectInspection(Project oProject, Project oRefProject, bool bCompareSettings, string strProjectFilesSettingsPath, bool bCompareProperties,
      string strOutFilePath, bool bDoVerification, string strOutFileSchemePath, bool bComparePrjStructure, bool bCompareLayers, bool bReportNewLayers, bool bStopOnFirstDifference)
    {
      // Pages are not checked here. The project is only resolved to its id for the host calls
      // below.
      ushort nId = HostObjects.ProjectId(oProject);
      // Verification runs before any comparison and does not affect the returned value.
      if (bDoVerification)
        NativeEServices.RunInspection(nId, false);
      // Returns true when there is no reference project. Otherwise the result is SameProjects,
      // with properties compared only when bCompareProperties is set.
      return oRefProject == null || NativeHEServices.SameProjects(nId, HostObjects.ProjectId(oRefProject), bCompareProperties);
    }

    private void internalPublishProject(Project oProject, ProjectManagement.Medium eMedium, string strFileName, string strFolderPath, string strScheme, bool bForSmartWiring)
    {
      // A null folder or file name is turned into "" first, because Path.Combine throws on null.
      // For example, folder "out" with file null gives "out".
      NativeHEServices.RunJob("PublishProject", HostObjects.ProjectId(oProject), eMedium, Path.Combine(strFolderPath ?? "", strFileName ?? ""), strScheme, bForSmartWiring);
    }
  }

  public partial class Restore
  {
    /// <summary>Restores the projects of the archives into the restore path (under the project name, when one is given).</summary>
    public void Project(StringCollection strColArchivenames, string strRestorePath, string strProjectName, bool bUnpackProjects, bool bQuietMode, int nMode)
    {
      // Archives are restored one at a time, in collection order, into the same path under the
      // same project name. An empty collection does nothing.
      foreach (string strArchive in strColArchivenames)
        NativeHEServices.RestoreProject(strArchive, strRestorePath, strProjectName);
    }
  }
}
