/*
 * Builds a cable drawing template file from an existing cable drawing. SaveCableDrawingTemplate
 * creates an empty template document and copies into it the settings, layer manager and current
 * display configuration, plus whichever drawing parts the source settings enable, all placed on
 * one dummy scene. It then writes the reduced document, with the library part files it uses, into
 * a fresh temp folder and zips that folder to the template path. The template's Path keeps the
 * folder and name of the given file but always ends in hxct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core;
using QUADATO.Harness.IO;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Settings;

namespace QUADATO.Harness.ProjectCore
{
  public class FlexCableDrawingTemplate : FlexCableDrawing
  {
    #region FIELDS
    /// <summary>
    /// Extension that GetFileExtension returns and Path appends to the document name.
    /// </summary>
    public const string EXTENSION_CABLEDRAWING_TEMPLATE = "hxct";
    /// <summary>
    /// Folder part of the path passed to the constructor; Path joins it with the document name and
    /// extension.
    /// </summary>
    private string _location;
    #endregion

    #region STATIC METHODS

    /// <summary>
    /// Returns false if any step throws, after removing the temp folder; otherwise returns the
    /// result of writing the reduced drawing. When that write fails, the zip step is skipped and
    /// nothing is produced at the template path.
    /// </summary>
    public static bool SaveCableDrawingTemplate(FlexCableDrawing sourceCableDrawing, string targetFile)
    {
      string tmpPath = "";

      bool saveSuccess = true;
      try
      {
        // Only the folder and base name of targetFile survive: for targetFile "C:\t\a.xyz" the
        // name becomes "a" and Path becomes "C:\t\a.hxct".
        FlexCableDrawingTemplate targetCD = new FlexCableDrawingTemplate(targetFile);

        //copy the settings from the orginal project
        targetCD.Settings = (CableDrawingSettings)sourceCableDrawing.Settings.Clone();

        //copy the layer manager from the orginal project
        targetCD.LayerMan = sourceCableDrawing.LayerMan.Clone();

        //copy current display configuration
        targetCD.CurrentDisplayConfiguration = sourceCableDrawing.CurrentDisplayConfiguration.Clone() as QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.CableDrawingDisplayConfiguration;

        //drawing frame
        QUADATO.Harness.Graphics.Renderables.Common.IRenderable dummyScene = targetCD.GetDummyScene();
        // Frame, header, free geometry and tables are each copied only when the matching flag in
        // the source settings is set. Common occurrences are copied unconditionally, and all parts
        // go onto the same dummy scene.
        if (sourceCableDrawing.Settings.SaveDrawingFrame)
        {
          Flex2DDrawing.AddDrawingFrameToTemplate(sourceCableDrawing, targetCD, dummyScene);
        }

        //drawing header
        if (sourceCableDrawing.Settings.SaveDrawingHeader)
        {
          Flex2DDrawing.AddDrawingHeaderToTemplate(sourceCableDrawing, targetCD, dummyScene);
        }

        //common occurrences
        Flex2DDrawing.CopyCommonOccurrencesToTemplate(sourceCableDrawing, targetCD, dummyScene);

        //free geometry
        if (sourceCableDrawing.Settings.SaveFreeGeometry)
        {
          Flex2DDrawing.CopyFreeGeometryToTemplate(sourceCableDrawing, targetCD, dummyScene);
        }

        //copy tables
        if (sourceCableDrawing.Settings.SaveTables)
        {
          Flex2DDrawing.CopyTablesToTemplate(sourceCableDrawing, targetCD, dummyScene);
        }

        //copy common props
        targetCD.CommonProps.CreatedBy = QUADATO.Harness.Core.DataStructures.IdentitySettings.CurrentUser;
        targetCD.CommonProps.LastModifiedBy = QUADATO.Harness.Core.DataStructures.IdentitySettings.CurrentUser;

        // Custom properties are cloned only when requested; otherwise the template keeps the ones
        // the new document starts with.
        if (sourceCableDrawing.Settings.SaveCustomProps)
        {
          targetCD.CommonProps.CustomProps = sourceCableDrawing.CommonProps.CustomProps.Clone();
        }

        //find the list of used library parts
        List<GUIDVerClass> libItems = FlexProject.CurrentProject.GetListOfUsedLibraryItems(targetCD);
        // Library items come from the reduced template plus the source's current display
        // configuration. The list may contain duplicates; the OVERWRITE copy below simply writes
        // the same file again.
        libItems.AddRange(QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.CableDrawingDisplayConfiguration.GetListOfUsedLibraryItems(sourceCableDrawing.CurrentDisplayConfiguration));

        //create the temp directories
        string baseTmpPath = FlexIOBase.GetTempDir();
        // A new GUID in "N" form (32 hex digits without dashes) gives each save its own temp
        // folder.
        tmpPath = FlexIOBase.BuildPath(baseTmpPath, Guid.NewGuid().ToString("N"));

        string libDir = FlexIOBase.BuildPath(tmpPath, "Lib");
        FlexIOBase.CreateDir(libDir);

        //copy the libs to the tmp directory
        foreach (GUIDVerClass libItem in libItems)
        {
          string libPath = FlexIOBase.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath, libItem.ToString() + ".hxlp");
          string dest = FlexIOBase.BuildPath(libDir, libItem.ToString() + ".hxlp");

          // Library files missing from the pool are skipped without error, so the template can
          // hold fewer parts than the list names.
          if (FlexIOBase.FileExists(libPath))
          {
            FlexIOBase.CopyFile(libPath, dest, QUADATO.Harness.IO.OVER_MODE.OVERWRITE, false, false);
          }
        }

        //save the reduced cable drawing file
        saveSuccess = targetCD.Write(FlexIOBase.BuildPath(tmpPath, FlexIOBase.GetFileName(targetCD.Path)));

        if (saveSuccess)
        {
          // The whole temp folder, containing the drawing file and its Lib subfolder, becomes the
          // zip written at Path next to targetFile.
          Zipper.ZipFolder(tmpPath, targetCD.Path);
        }

        // Data, dummy scene and document are released only after the zip has been written.
        targetCD.DisposeData();
        targetCD.DisposeDummyScene();
        targetCD.Dispose();

        // The temp folder is removed whether or not the write succeeded.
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
    public FlexCableDrawingTemplate(string path)
      : base(FlexIOBase.GetFileNameWithoutExt(path), null)
    {
      _location = FlexIOBase.GetParentPath(path);
    }
    #endregion

    #region METHODS

    /// <summary>
    /// Deletes any existing file at Path first, ignoring failures, then runs the base write.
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

    #region METHODS

    public override FlexDocType GetDocumentType()
    {
      return FlexDocType.CableDrawingTemplate;
    }

    public override string GetFileExtension()
    {
      return FlexCableDrawingTemplate.EXTENSION_CABLEDRAWING_TEMPLATE;
    }

    public override void UpdateCommonDataFromFile()
    {
    }

    /// <summary>
    /// Creates the empty scene on the first call and returns that same instance until
    /// DisposeDummyScene clears it.
    /// </summary>
    public QUADATO.Harness.Graphics.Renderables.Common.IRenderable GetDummyScene()
    {
      return _dummyScene ?? (_dummyScene = new EmptyTransformRenderable());
    }

    /// <summary>
    /// Errors from disposing are swallowed and the field is always reset, so the next GetDummyScene
    /// call builds a new scene.
    /// </summary>
    public void DisposeDummyScene()
    {
      try
      {
        if (_dummyScene != null)
        {
          _dummyScene.Dispose();
        }
      }
      catch (Exception)
      { }
      finally
      {
        _dummyScene = null;
      }
    }
    #endregion
  }
}
