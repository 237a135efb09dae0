/*
 * Report template document whose Path is rebuilt from the given file's folder and name with the
 * hxrt extension. Write stamps the current time as the last update and deletes any existing file
 * at Path before the base write, ignoring a failed delete.
 */
using System;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore
{
  public class FlexReportTemplate : FlexReport
  {
    #region FIELDS
    public const string EXTENSION_REPORT_TEMPLATE = "hxrt";
    private string _location;
    #endregion

    #region CTOR
    public FlexReportTemplate(string path, FlexProject project)
      : base(FlexIOBase.GetFileNameWithoutExt(path), project)
    {
      _location = FlexIOBase.GetParentPath(path);
      _commonDocProps.Type = FlexDocType.ReportTeplate;
    }
    #endregion

    #region PROPERTIES
    public override string Path
    {
      get { return FlexIOBase.BuildPath(_location, _commonDocProps.Name + "." + GetFileExtension()); }
    }
    #endregion

    #region METHODS
    /// <summary>
    /// Adds nothing to the base read; it passes the status straight through.
    /// </summary>
    public override bool Read(DataReaderRequest readRequest)
    {
      bool status = base.Read(readRequest);

      return status;
    }

    public override bool Write()
    {
      _data.LastUpdated = DateTime.Now;

      if (FlexIOBase.FileExists(this.Path))
      {
        try
        {
          FlexIOBase.DeleteFile(this.Path, true);
        }
        catch (Exception) { }
      }

      return base.Write();
    }

    public override string GetFileExtension()
    {
      return "hxrt";
    }
    #endregion
  }
}
