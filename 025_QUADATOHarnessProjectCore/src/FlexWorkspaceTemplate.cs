/*
 * Saves a workspace as a workspace template. SaveWorkspaceToTemplate copies the settings into a
 * new template document, sets creator and last modifier to the current user, and clones custom
 * properties when the settings ask for it. It then writes the document into a GUID-named temp
 * folder, zips the folder to the template's Path and removes the folder. Any exception returns
 * false after cleanup; otherwise the write result is returned.
 */
using System;
using System.Linq;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core;
using System.IO;

namespace QUADATO.Harness.ProjectCore
{
  public class FlexWorkspaceTemplate : FlexWorkspace
  {
    #region FIELDS
    /// <summary>
    /// Parent folder of the constructor's path; Path appends the name and the template extension to
    /// it.
    /// </summary>
    private string _location;
    #endregion

    #region STATIC METHODS
    public static bool SaveWorkspaceToTemplate(FlexWorkspace workspace, string targetFile)
    {
      string tmpPath = "";

      bool saveSuccess = true;
      try
      {
        FlexWorkspaceTemplate targetWS = new FlexWorkspaceTemplate(targetFile);

        //copy the settings from the orginal project
        targetWS.Settings = (QUADATO.Harness.Core.Settings.WorkspaceSettings)workspace.Settings.Clone();

        //copy common props
        targetWS.CommonProps.CreatedBy = QUADATO.Harness.Core.DataStructures.IdentitySettings.CurrentUser;
        targetWS.CommonProps.LastModifiedBy = QUADATO.Harness.Core.DataStructures.IdentitySettings.CurrentUser;

        // The custom-properties flag comes from the cloned settings, so it matches the source
        // workspace.
        if (targetWS.Settings.SaveCustomProps)
        {
          targetWS.CommonProps.CustomProps = workspace.CommonProps.CustomProps.Clone();          
        }

        //create the temp directories
        string baseTmpPath = FlexIOBase.GetTempDir();
        tmpPath = FlexIOBase.BuildPath(baseTmpPath, Guid.NewGuid().ToString("N"));

        //write the workspace
        saveSuccess = targetWS.Write(FlexIOBase.BuildPath(tmpPath, FlexIOBase.GetFileName(targetWS.Path)));

        // A failed write skips the zip, leaving nothing at the template path.
        if (saveSuccess)
        {
          Zipper.ZipFolder(tmpPath, targetWS.Path);
        }

        targetWS.Dispose();

        // The temp folder is removed whether the write succeeded or not.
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
    public FlexWorkspaceTemplate(string path)
      : base(FlexIOBase.GetFileNameWithoutExt(path),null)
    {
      _location = FlexIOBase.GetParentPath(path);
    }
    #endregion

    #region METHODS
    public override FlexDocType GetDocumentType()
    {
      return FlexDocType.WorkspaceTemplate;
    }

    public override string GetFileExtension()
    {
      return TemplateExtension;
    }

    /// <summary>
    /// Clears any file already at Path before the base write; a failed delete is ignored.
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
