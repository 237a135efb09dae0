// The workers of Export: the pages are exported by the host's (the native core's) graphic and
// DXF/DWG exporter, which ends each export with its status; the names of the files it wrote are kept for the
// GraphicPageEx overloads. An export in a language sets the project's displayed languages to it for the export and
// puts them back afterwards. Graphic export schemes are the settings USER.GraphicExport.SCHEME (Directory, Format,
// Compression, ColorDepth, Width).
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.HEServices
{
  public partial class Export
  {
    private static unsafe ObjectState pageState(Page oPage) => NativeDataModel.Object(Handle.Fetch(oPage));

    /// <summary>Reads the image directory, format, compression, colour depth and width the graphic export scheme sets; an unknown scheme is an invalid parameter.</summary>
    private void getParamsFromScheme(String strSchemeName, ref String strImageDir, ref Format format, ref Compression eCompression, ref Int32 iDepth, ref Int32 iWidth)
    {
      Settings settings = new Settings();
      string strNode = "USER.GraphicExport." + strSchemeName + ".";
      bool bFound = false;
      string strValue;
      if ((strValue = setting(settings, strNode + "Directory", ref bFound)) != null)
        strImageDir = strValue;
      if ((strValue = setting(settings, strNode + "Format", ref bFound)) != null)
        format = (Format)Enum.Parse(typeof(Format), strValue, true);
      if ((strValue = setting(settings, strNode + "Compression", ref bFound)) != null)
        eCompression = (Compression)Enum.Parse(typeof(Compression), strValue, true);
      if ((strValue = setting(settings, strNode + "ColorDepth", ref bFound)) != null)
        iDepth = Int32.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
      if ((strValue = setting(settings, strNode + "Width", ref bFound)) != null)
        iWidth = Int32.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
      if (!bFound)
        ThrowExceptionOnError(IXGedGraphicExporter.EStatus.eStatusInvalidParam);
    }

    private static string setting(Settings settings, string strPath, ref bool bFound)
    {
      if (!settings.ExistSetting(strPath))
        return null;
      bFound = true;
      return settings.GetStringSetting(strPath, 0);
    }

    /// <summary>Sets the project's displayed languages to the language asked for (keeping the ones it had), runs the export, and puts them back.</summary>
    private void inLanguage(ushort nProjectId, Action export)
    {
      Project oProject = HostObjects.Project(nProjectId);
      if (!String.IsNullOrEmpty(m_strLanguage))
      {
        m_strOrgLanguage = NativeHEServices.GetDisplayedLanguages(nProjectId);
        new Translate().SetDisplayedLanguages(oProject, m_strLanguage);
      }
      try
      {
        export();
      }
      finally
      {
        restoreLanguage(oProject);
      }
    }

    private void exportImage(ushort nProjectId, ObjectState page, String strImagePath, Format imageFormat, Int32 iColorDepth, Int32 iWidth, Compression imageCompression, Boolean bBlackAndWhite)
    {
      inLanguage(nProjectId, () =>
      {
        string strFile;
        ThrowExceptionOnError((IXGedGraphicExporter.EStatus)NativeHEServices.ExportPageImage(page, strImagePath, (int)imageFormat, iColorDepth, iWidth, (int)imageCompression, bBlackAndWhite, out strFile));
        m_arrFileNames = new String[] { strFile };
      });
    }

    /// <summary>Exports the page as graphic file into the file or (path ending in a separator) the directory.</summary>
    private void GraphicPageEx2(Page oPage, String strImagePath, Format imageFormat, Int32 iColorDepth, Int32 iWidth, Compression imageCompression, Boolean bBlackAndWhite)
    {
      exportImage(HostObjects.ProjectId(oPage.Project), pageState(oPage), strImagePath, imageFormat, iColorDepth, iWidth, imageCompression, bBlackAndWhite);
    }

    /// <summary>Exports the page of the name in the open project of the link file as graphic file.</summary>
    public void GraphicPage(String strFullLinkFileName, String strPageName, String strImagePath, Format imageFormat, Int32 iColorDepth, Int32 iWidth, Compression imageCompression, Boolean bBlackAndWhite)
    {
      ushort nId = HostObjects.ProjectId(strFullLinkFileName);
      ObjectState[] pages = HostObjects.Pages(nId, new StringCollection { strPageName });
      exportImage(nId, pages.Length > 0 ? pages[0] : null, strImagePath, imageFormat, iColorDepth, iWidth, imageCompression, bBlackAndWhite);
    }

    /// <summary>Exports the overview page of the open project of the link file as graphic file.</summary>
    public void GraphicProject(String strFullLinkFileName, String strImagePath, Format imageFormat, Int32 iColorDepth, Int32 iWidth, Compression imageCompression, Boolean bBlackAndWhite)
    {
      ushort nId = HostObjects.ProjectId(strFullLinkFileName);
      exportImage(nId, NativeHEServices.GetOverviewPage(nId, (uint)InternalTypeIds.TypeIds.Page), strImagePath, imageFormat, iColorDepth, iWidth, imageCompression, bBlackAndWhite);
    }

    /// <summary>Exports the overview page of the project as graphic file.</summary>
    public void GraphicProject(Project oProject, String strImagePath, Format imageFormat, Int32 iColorDepth, Int32 iWidth, Compression imageCompression, Boolean bBlackAndWhite)
    {
      ushort nId = HostObjects.ProjectId(oProject);
      exportImage(nId, NativeHEServices.GetOverviewPage(nId, (uint)InternalTypeIds.TypeIds.Page), strImagePath, imageFormat, iColorDepth, iWidth, imageCompression, bBlackAndWhite);
    }

    /// <summary>Exports the pages of the project by the DXF/DWG scheme into the file or (path ending in a separator) the directory.</summary>
    private void dxfDwg(ushort nProjectId, ObjectState[] pages, String sScheme, String strPath, String sLanguage)
    {
      m_strLanguage = sLanguage;
      inLanguage(nProjectId, () =>
      {
        string[] files;
        ThrowExceptionOnError((IXGedGraphicExporter.EStatus)NativeHEServices.ExportDxfDwg(pages, sScheme, strPath, out files));
        m_arrFileNames = files;
      });
    }

    private static String folder(String strPath)
    {
      return strPath.EndsWith("\\") || strPath.EndsWith("/") ? strPath : strPath + "\\";
    }

    /// <summary>Exports the pages into the file, or (no file name) each into the project's folder of the export directory.</summary>
    private void DxfDwgPagesInternal(ArrayList pages, String sScheme, String sFileName, String sLanguage)
    {
      if (pages.Count == 0)
        return;
      ushort nId = HostObjects.ProjectId(((Page)pages[0]).Project);
      dxfDwg(nId, HostObjects.Pages(pages), sScheme, String.IsNullOrEmpty(sFileName) ? folder(NativeHEServices.GetExportFolder(nId)) : sFileName, sLanguage);
    }

    /// <summary>Exports every page of the project into the folder DXF of the project.</summary>
    public void DxfDwgProject(Project prj, String sScheme, String sLanguage)
    {
      ushort nId = HostObjects.ProjectId(prj);
      dxfDwg(nId, HostObjects.Pages(nId, null), sScheme, folder(Path.Combine(NativeHEServices.GetProjectFolder(nId), "DXF")), sLanguage);
    }

    public void DxfDwgPageToDisk(Page page, String sScheme, String sTargetDir, String sFileName, String sLanguage)
    {
      dxfDwg(HostObjects.ProjectId(page.Project), new ObjectState[] { pageState(page) }, sScheme, String.IsNullOrEmpty(sFileName) ? folder(sTargetDir) : Path.Combine(sTargetDir, sFileName), sLanguage);
    }

    public void DxfDwgProjectToDisk(Project prj, String sScheme, String sTargetDir, String sLanguage)
    {
      ushort nId = HostObjects.ProjectId(prj);
      dxfDwg(nId, HostObjects.Pages(nId, null), sScheme, folder(sTargetDir), sLanguage);
    }

    /// <summary>Exports the pages each into a file of a scratch directory and writes those as MIME files for e-mail into the project's folder of the export directory.</summary>
    private void toEMail(ushort nProjectId, ObjectState[] pages, String sScheme, String sFileName, Double dSplitSize, String sLanguage)
    {
      string strScratch = Path.Combine(Path.GetTempPath(), "dxfdwg-" + Guid.NewGuid().ToString("N"));
      try
      {
        dxfDwg(nProjectId, pages, sScheme, String.IsNullOrEmpty(sFileName) ? folder(strScratch) : Path.Combine(strScratch, sFileName), sLanguage);
        System.Collections.Generic.List<String> parts = new System.Collections.Generic.List<String>();
        foreach (string strFile in m_arrFileNames)
          parts.AddRange(NativeHEServices.WriteMimeParts(strFile, NativeHEServices.GetExportFolder(nProjectId), dSplitSize));
        m_arrFileNames = parts.ToArray();
      }
      finally
      {
        if (Directory.Exists(strScratch))
          Directory.Delete(strScratch, true);
      }
    }

    public void DxfDwgPageToEMail(Page page, String sScheme, String sFileName, Double dSplitSize, String sLanguage)
    {
      toEMail(HostObjects.ProjectId(page.Project), new ObjectState[] { pageState(page) }, sScheme, sFileName, dSplitSize, sLanguage);
    }

    public void DxfDwgProjectToEMail(Project prj, String sScheme, Double dSplitSize, String sLanguage)
    {
      ushort nId = HostObjects.ProjectId(prj);
      toEMail(nId, HostObjects.Pages(nId, null), sScheme, "", dSplitSize, sLanguage);
    }
  }
}
