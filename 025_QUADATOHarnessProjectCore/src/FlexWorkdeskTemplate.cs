/*
 * Saves a workdesk as a workdesk template. SaveWorkdeskToTemplate clones the settings into a new
 * template document, sets creator and last modifier to the current user, and optionally copies
 * custom properties. It writes the document into a fresh temp folder and zips that folder to the
 * template's Path, which keeps targetFile's folder and name but uses the template extension.
 * Unlike the drawing templates, no library parts are bundled.
 */
using System;
using System.Linq;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore
{
  public class FlexWorkdeskTemplate : FlexWorkdesk
  {
    #region FIELDS
    /// <summary>
    /// Folder of the path given to the constructor, combined with name and extension in Path.
    /// </summary>
    private string _location;
    #endregion

    #region STATIC METHODS

    public static bool SaveWorkdeskToTemplate(FlexWorkdesk workdesk, string targetFile)
    {
      // A null workdesk or an empty target path returns false before any file work starts.
      if (workdesk == null || targetFile.IsNullOrEmpty())
      {
        return false;
      }

      string tmpPath = "";

      bool saveSuccess = true;
      try
      {
        FlexWorkdeskTemplate targetWD = new FlexWorkdeskTemplate(targetFile);

        //copy the settings from the orginal project
        targetWD.Settings = (QUADATO.Harness.Core.Settings.WorkdeskSettings)workdesk.Settings.Clone();

        //copy common props
        targetWD.CommonProps.CreatedBy = QUADATO.Harness.Core.DataStructures.IdentitySettings.CurrentUser;
        targetWD.CommonProps.LastModifiedBy = QUADATO.Harness.Core.DataStructures.IdentitySettings.CurrentUser;

        // The flag is read from the cloned settings, which carry the source's value.
        if (targetWD.Settings.SaveCustomProps)
        {
          targetWD.CommonProps.CustomProps = workdesk.CommonProps.CustomProps.Clone();          
        }

        //create the temp directories
        string baseTmpPath = FlexIOBase.GetTempDir();
        tmpPath = FlexIOBase.BuildPath(baseTmpPath, Guid.NewGuid().ToString("N"));

        //write the workdesk
        saveSuccess = targetWD.Write(FlexIOBase.BuildPath(tmpPath, FlexIOBase.GetFileName(targetWD.Path)));

        // The zip is created only when the write into the temp folder succeeded.
        if (saveSuccess)
        {
          Zipper.ZipFolder(tmpPath, targetWD.Path);
        }

        targetWD.Dispose();

        // The temp folder is deleted after the document is disposed, on both success and failure.
        if (FlexIOBase.DirExists(tmpPath))
        {
          FlexIOBase.DeleteDir(tmpPath, true, false);
        }

      }
      catch (Exception)
      {
        if (FlexIOBase.DirExists(tmpPath))
        {
          FlexIOBase.DeleteDir(tmpPath, true, false);
        }

        return false;
      }

      return saveSuccess;
    }

    #endregion

    #region CTOR
    public FlexWorkdeskTemplate(string path)
      : base(FlexIOBase.GetFileNameWithoutExt(path), null)
    {
      _location = FlexIOBase.GetParentPath(path);
    }
    #endregion

    #region METHODS
    public override FlexDocType GetDocumentType()
    {
      return FlexDocType.WorkdeskTemplate;
    }

    public override string GetFileExtension()
    {
      return TemplateExtension;
    }

    /// <summary>
    /// Deletes an existing file at Path first, ignoring any failure, then calls the base write.
    /// </summary>
    public override bool Write()
    {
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
    #endregion

    #region PROPERTIES
    public override string Path
    {
      get { return FlexIOBase.BuildPath(_location, _commonDocProps.Name + "." + GetFileExtension()); }
    }
    #endregion
  }
}
