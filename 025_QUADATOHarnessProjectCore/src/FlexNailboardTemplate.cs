/*
 * Builds a nailboard template file from an existing nailboard. SaveNailboardTemplate starts a
 * blank template document, clones the source's settings, layer manager and current display
 * configuration into it, and places the optional frame, header, free geometry and tables, plus the
 * common occurrences, on a shared dummy scene. The reduced document and the library part files it
 * references are written into a temp folder, which is zipped to the template path and then
 * deleted. Path is rebuilt from the given file's folder and name with the hxnt extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore
{
  public class FlexNailboardTemplate : FlexNailboard
  {
    #region FIELDS
    /// <summary>
    /// Extension appended to the document name when Path is built.
    /// </summary>
    public const string EXTENSION_NAILBOARD_TEMPLATE = "hxnt";
    /// <summary>
    /// Parent folder of the path given to the constructor; combined with the name and extension in
    /// Path.
    /// </summary>
    private string _location;
    #endregion

    #region STATIC METHODS
    /// <summary>
    /// Any exception yields false after the temp folder is deleted; otherwise the return value is
    /// the write result, and a failed write means no zip is created.
    /// </summary>
    public static bool SaveNailboardTemplate(FlexNailboard sourceNailboard, string targetFile)
    {
      string tmpPath = "";

      bool saveSuccess = true;
      try
      {
        // For targetFile "D:\n\board.tmp" the template gets the name "board", and Path becomes
        // "D:\n\board.hxnt".
        FlexNailboardTemplate targetNB = new FlexNailboardTemplate(targetFile);

        //copy the settings from the orginal project
        targetNB.Settings = (QUADATO.Harness.Core.Settings.NailboardSettings)sourceNailboard.Settings.Clone();

        //copy the layer manager from the orginal project
        targetNB.LayerMan = sourceNailboard.LayerMan.Clone();

        //copy current display configuration
        targetNB.CurrentDisplayConfiguration = sourceNailboard.CurrentDisplayConfiguration.Clone() as QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration;

        //drawing frame
        QUADATO.Harness.Graphics.Renderables.Common.IRenderable dummyScene = targetNB.GetDummyScene();
        // Each optional part depends on its flag in the source settings, not the cloned ones;
        // every copied part is added to the one dummy scene.
        if (sourceNailboard.Settings.SaveDrawingFrame)
        {
          Flex2DDrawing.AddDrawingFrameToTemplate(sourceNailboard, targetNB, dummyScene);
        }

        //drawing header
        if (sourceNailboard.Settings.SaveDrawingHeader)
        {
          Flex2DDrawing.AddDrawingHeaderToTemplate(sourceNailboard, targetNB, dummyScene);
        }

        //common occurrences
        Flex2DDrawing.CopyCommonOccurrencesToTemplate(sourceNailboard, targetNB, dummyScene);        

        //free geometry
        if (sourceNailboard.Settings.SaveFreeGeometry)
        {
          Flex2DDrawing.CopyFreeGeometryToTemplate(sourceNailboard, targetNB, dummyScene);
        }

        //copy tables
        if (sourceNailboard.Settings.SaveTables)
        {
          Flex2DDrawing.CopyTablesToTemplate(sourceNailboard, targetNB, dummyScene);
        }

        //copy common props
        targetNB.CommonProps.CreatedBy = QUADATO.Harness.Core.DataStructures.IdentitySettings.CurrentUser;
        targetNB.CommonProps.LastModifiedBy = QUADATO.Harness.Core.DataStructures.IdentitySettings.CurrentUser;

        // Custom properties are cloned only when the source settings ask for them.
        if (sourceNailboard.Settings.SaveCustomProps)
        {
          targetNB.CommonProps.CustomProps = sourceNailboard.CommonProps.CustomProps.Clone();
        }

        //find the list of used library parts
        List<GUIDVerClass> libItems = FlexProject.CurrentProject.GetListOfUsedLibraryItems(targetNB);
        // Library items from the template and from the source's current display configuration are
        // merged. Repeated items are harmless, because each copy overwrites the same destination
        // file.
        libItems.AddRange(QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.NailboardDisplayConfiguration.GetListOfUsedLibraryItems(sourceNailboard.CurrentDisplayConfiguration));

        //create the temp directories
        string baseTmpPath = FlexIOBase.GetTempDir();
        // The GUID-named subfolder keeps this save's files apart from other content in the temp
        // directory.
        tmpPath = FlexIOBase.BuildPath(baseTmpPath, Guid.NewGuid().ToString("N"));

        string libDir = FlexIOBase.BuildPath(tmpPath, "Lib");
        FlexIOBase.CreateDir(libDir);

        //copy the libs to the tmp directory
        foreach (GUIDVerClass libItem in libItems)
        {
          string libPath = FlexIOBase.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath, libItem.ToString() + ".hxlp");
          string dest = FlexIOBase.BuildPath(libDir, libItem.ToString() + ".hxlp");

          // A library item whose .hxlp file is absent from the pool is left out silently.
          if (FlexIOBase.FileExists(libPath))
          {
            FlexIOBase.CopyFile(libPath, dest, QUADATO.Harness.IO.OVER_MODE.OVERWRITE, false, false);
          }
        }

        //save the reduced nailboard file
        saveSuccess = targetNB.Write(FlexIOBase.BuildPath(tmpPath, FlexIOBase.GetFileName(targetNB.Path)));

        if (saveSuccess)
        {
          // The temp folder, holding the nailboard file and the Lib subfolder, is packed into a
          // single zip at Path.
          Zipper.ZipFolder(tmpPath, targetNB.Path);
        }

        // The template's data, its dummy scene and the document itself are released once zipping
        // is done.
        targetNB.DisposeData();
        targetNB.DisposeDummyScene();
        targetNB.Dispose();

        // The temp folder is cleaned up on both a successful and a failed write.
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
    public FlexNailboardTemplate(string path)
      : base(FlexIOBase.GetFileNameWithoutExt(path),null )
    {
      _location = FlexIOBase.GetParentPath(path);
    }
    #endregion

    #region METHODS
    /// <summary>
    /// An existing file at Path is deleted before the base write; a failed delete is ignored.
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
      return FlexDocType.NailboardTemplate;
    }

    public override string GetFileExtension()
    {
      return "hxnt";
    }

    public override void UpdateCommonDataFromFile()
    {
    }

    /// <summary>
    /// Lazily creates an empty transform renderable and keeps returning it until DisposeDummyScene
    /// runs.
    /// </summary>
    public QUADATO.Harness.Graphics.Renderables.Common.IRenderable GetDummyScene()
    {
      return _dummyScene ?? (_dummyScene = new EmptyTransformRenderable());
    }

    /// <summary>
    /// Dispose errors are ignored; the finally block always clears the field, so a later call to
    /// GetDummyScene starts fresh.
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
