/*
 * Saves a project as a zipped project template and loads such a template back. SaveProjectTemplate
 * builds a FlexProjectTemplate inside a temp folder and copies into it the settings, both display
 * configuration sets, the discipline options and each variant's electric configurations. It then
 * writes the template, copies the library parts used by the display configurations into a Lib
 * subfolder, and zips the folder to the target file. LoadProjectTemplate unzips into another temp
 * folder, reads the hxpt file found there and copies the bundled parts into the new project's
 * library folder; if the file cannot be unzipped, it reads it directly. The template data extends
 * the normal project data with a per-variant dictionary of electric configurations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;

namespace QUADATO.Harness.ProjectCore
{
  public class FlexProjectTemplate : FlexProject
  {
    #region FIELDS
    //file extension for project template
    private const string EXTENSION_PROJ_TEMPLATE = "hxpt";
    #endregion

    #region STATIC METHODS
    /// <summary>
    /// saves the flex project as project template
    /// </summary>
    /// <param name="project">project to archive</param>
    /// <param name="targetFile">project template file</param>
    /// <returns>save process gets succeeded or failed as a return value</returns>
    public static bool SaveProjectTemplate(FlexProject project, string targetFile)
    {
      // Declared outside the try so the catch can delete whatever temp folder has already been
      // assigned.
      string tmpPath = "";
      try
      {
        //create the temp directories
        string baseTmpPath = FlexIOBase.GetTempDir();
        string tmpDir = FlexIOBase.BuildPath(baseTmpPath, Guid.NewGuid().ToString("N"));
        tmpPath = tmpDir;

        //create the library parts dir
        string libDir = FlexIOBase.BuildPath(tmpPath, "Lib");
        FlexIOBase.CreateDir(libDir);

        //create the template file in the tmp directory
        string tmpFile = targetFile;

        // The template is created inside the temp folder under targetFile's file name, so its own
        // Write places the file where the zip step picks it up.
        FlexProjectTemplate projTemplate = new FlexProjectTemplate(FlexIOBase.BuildPath(tmpPath, FlexIOBase.GetFileName(targetFile)));

        //copy the settings from the orginal project
        projTemplate.Settings = (ProjectSettings)project.Settings.Clone();

        //copy display configurations
        projTemplate.NailboardDisplayConfigurationSet = (DisplayConfigurations.Nailboard.NailboardDisplayConfigurationSet)project.NailboardDisplayConfigurationSet.Clone();
        projTemplate.CableDrawingDisplayConfigurationSet = (DisplayConfigurations.CableDrawing.CableDrawingDisplayConfigurationSet)project.CableDrawingDisplayConfigurationSet.Clone();

        //copy common props
        projTemplate.CommonProps.CreatedBy = IdentitySettings.CurrentUser;
        projTemplate.CommonProps.LastModifiedBy = IdentitySettings.CurrentUser;

        // The preview image is cloned only when ExtPreview is set on the source.
        if (project.CommonProps.ExtPreview)
        {
          projTemplate.CommonProps.Preview = (System.Drawing.Image)project.CommonProps.Preview.Clone();
        }

        // copy discipline options
        projTemplate.ElOptions = project.ElOptions.Clone();

        // copy variants
        foreach (FlexVariant variant in project.GetVariants())
        {
          // Variants that are not fully loaded are read in full first, so their electric
          // configurations exist to be cloned.
          if (variant.ReaderStatus != DataReaderStatus.Full)
          {
            variant.Read(DataReaderRequest.Full);
          }

          // Configurations are keyed by variant name; when two variants share a name, only the
          // first one's configurations are kept.
          if (!projTemplate.VarElConfigs.ContainsKey(variant.Name))
          {
            projTemplate.VarElConfigs.Add(variant.Name, variant.ElConfigurations.Clone());
          }
        }

        //save the reduced project file
        if (!projTemplate.Write())
        {
          // A failed write is turned into an exception, so the shared catch removes the temp
          // folder and returns false.
          throw new Exception();
        }

        //find the list of used library parts
        GUIDVerList libItems = new GUIDVerList();
        // Library parts are gathered from every display configuration in both sets, not only from
        // the current ones.
        foreach (DisplayConfigurations.Nailboard.NailboardDisplayConfiguration dispConfig in project.NailboardDisplayConfigurationSet.DisplayConfigurations)
        {
          libItems.AddRange(DisplayConfigurations.Nailboard.NailboardDisplayConfiguration.GetListOfUsedLibraryItems(dispConfig));
        }
        foreach (DisplayConfigurations.CableDrawing.CableDrawingDisplayConfiguration dispConfig in project.CableDrawingDisplayConfigurationSet.DisplayConfigurations)
        {
          libItems.AddRange(DisplayConfigurations.CableDrawing.CableDrawingDisplayConfiguration.GetListOfUsedLibraryItems(dispConfig));
        }

        //copy the libs to the tmp directory
        foreach (GUIDVerClass libItem in libItems)
        {
          // Each item maps to a file named by its text form plus .hxlp in the current project's
          // library pool; files that do not exist are skipped.
          string libPath = FlexIOBase.BuildPath(CurrentProject.LibraryPool.DataPath, libItem.ToString() + ".hxlp");
          string dest = FlexIOBase.BuildPath(libDir, libItem.ToString() + ".hxlp");

          if (FlexIOBase.FileExists(libPath))
          {
            FlexIOBase.CopyFile(libPath, dest, OVER_MODE.OVERWRITE, false, false);
          }
        }

        //zip the template file with used libs
        Zipper.ZipFolder(tmpPath, tmpFile);

        // The temp folder is deleted before the template object is disposed; at this point
        // targetFile already holds the zip.
        if (FlexIOBase.DirExists(tmpPath))
        {
          FlexIOBase.DeleteDir(tmpPath, true, false);
        }

        projTemplate.DisposeData();
        projTemplate.Dispose();

        return true;
      }
      catch (Exception)
      {
        if (FlexIOBase.DirExists(tmpPath))
        {
          FlexIOBase.DeleteDir(tmpPath, true, false);
        }

        return false;
      }
    }

    /// <summary>
    /// loads a project template into a new Flex project
    /// </summary>
    /// <param name="templatePath">path of the template file</param>
    /// <param name="newProjectPath">path of the new project</param>
    /// <returns>flex project from the given template</returns>
    public static FlexProjectTemplate LoadProjectTemplate(string templatePath, string newProjectPath)
    {
      // Returns the read template, or null when its read fails, when the unzipped folder contains
      // no hxpt file, or when a later step throws.
      string baseTmpPath = FlexIOBase.GetTempDir();
      string tmpDir = FlexIOBase.BuildPath(baseTmpPath, Guid.NewGuid().ToString("N"));
      string tmpLibDir = FlexIOBase.BuildPath(tmpDir, "Lib");

      FlexProjectTemplate projTemplate = null;

      //try to decompress the template file
      try
      {
        FileStream fsSource = new FileStream(templatePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        // The predicate returns false for every path, so no entry is filtered out during
        // decompression.
        Func<string, bool> ignoreEntry = path =>
            {
              return false;
            };

        Zipper.DecompressToDirectory(fsSource, tmpDir, null, ignoreEntry);
        fsSource.Close();
      }
      //else read the uncompressed file directly
      catch
      {
        // Any failure to open or unzip the file is treated as a plain template file, which is read
        // in place using its own folder and name. The temp folder is then removed and the result
        // returned, with null if the read failed.
        projTemplate = new FlexProjectTemplate(templatePath);

        projTemplate.Name = FlexIOBase.GetFileNameWithoutExt(templatePath);
        projTemplate.Location = FlexIOBase.GetParentPath(templatePath);
        if (!projTemplate.Read(DataReaderRequest.Full))
        {
          projTemplate.DisposeData();
          projTemplate.Dispose();
          projTemplate = null;
        }

        //delete tmp dir
        if (FlexIOBase.DirExists(tmpDir))
        {
          try
          {
            FlexIOBase.DeleteDir(tmpDir, true, false);
          }
          catch
          {
            //just ignore
          }
        }

        return projTemplate;

      }

      try
      {
        // If decompression produced no folder, nothing is read and projTemplate stays null.
        if (FlexIOBase.DirExists(tmpDir))
        {
          //find hxpt file
          foreach (string path in FlexIOBase.GetFiles(tmpDir))
          {
            // Extensions are compared with ==, so case matters. If several files match, each is
            // read in turn and the last assignment is the one returned.
            if (FlexIOBase.GetExtension(path) == EXTENSION_PROJ_TEMPLATE)
            {
              projTemplate = new FlexProjectTemplate(path);

              projTemplate.Name = FlexIOBase.GetFileNameWithoutExt(path);
              projTemplate.Location = FlexIOBase.GetParentPath(path);
              // A failed read disposes that instance and leaves projTemplate null.
              if (!projTemplate.Read(DataReaderRequest.Full))
              {
                projTemplate.DisposeData();
                projTemplate.Dispose();
                projTemplate = null;
              }
            }
          }

          //copy the libs to the new project path
          if (FlexIOBase.DirExists(tmpLibDir))
          {
            foreach (string libPath in FlexIOBase.GetFiles(tmpLibDir))
            {
              // Parts go into the library-parts subfolder of the new project path. A part already
              // present there is left untouched and not overwritten.
              string newPath = FlexIOBase.BuildPath(new string[] { newProjectPath, SUBDIR_LIB_PARTS, FlexIOBase.GetFileName(libPath) });

              if (!FlexIOBase.FileExists(newPath))
              {
                FlexIOBase.CopyFile(libPath, newPath, OVER_MODE.NO_OVERWRITE, false, false);
              }
            }
          }
        }
        //delete tmp dir
        if (FlexIOBase.DirExists(tmpDir))
        {
          // A failure to delete the temp folder is ignored and does not change the returned
          // template.
          try
          {
            FlexIOBase.DeleteDir(tmpDir, true, false);
          }
          catch
          {
            //just ignore
          }
        }
      }
      catch
      {
        //delete tmp dir
        if (FlexIOBase.DirExists(tmpDir))
        {
          try
          {
            FlexIOBase.DeleteDir(tmpDir, true, false);
          }
          catch
          {
            //just ignore
          }
        }

        return null;
      }
      return projTemplate;
    }
    #endregion

    #region PROPERTIES
    /// <summary>
    /// Gets or sets the variant configuration dictionary on the template data; _data has to be a
    /// FlexProjectTemplateData for this to work.
    /// </summary>
    public Dictionary<string, ElectricConfigurationList> VarElConfigs 
    {
      get { return (_data as FlexProjectTemplateData).VarElConfigs; }
      set { (_data as FlexProjectTemplateData).VarElConfigs = value; }
    }
    #endregion

    #region CTOR
    public FlexProjectTemplate(string path)
      : base(path, true)
    {
      // Marks the document as a project template after the base constructor has run.
      _commonDocProps.Type = FlexDocType.ProjectTemplate;
    }
    #endregion

    #region METHODS

    /// <summary>
    /// Supplies a FlexProjectTemplateData, the type that VarElConfigs and RenumberElOptsCfgs cast
    /// _data to.
    /// </summary>
    protected override FlexProjectData GetProjectData()
    {
      return new FlexProjectTemplateData();
    }

    public override string GetFileExtension()
    {
      return EXTENSION_PROJ_TEMPLATE;
    }

    protected override bool ReadData(IFlexReader flxReader, bool loadGraphics)
    {
      // The serialized template data sits in the "content" chunk. If it deserializes to null, the
      // read fails and _data is left unchanged.
      byte[] contentXML = flxReader.ReadChunk("content");

      FlexProjectTemplateData data = (FlexProjectTemplateData)FileManager.DeserializeObject(contentXML);

      if (data == null)
      {
        return false;
      }

      _data = data;

      return true;
    }

    #endregion

    #region METHODS

    /// <summary>
    /// Gives every discipline option and every variant configuration a new GUID, then relinks the
    /// options inside each configuration by position. Index i takes the new id of project option i
    /// only when both exist and their names match. For project options [A, B] and configuration
    /// options [A, C, B], A at 0 is relinked, C at 1 does not match B, and B at 2 lies past the
    /// end, so it keeps its old id.
    /// </summary>
    public void RenumberElOptsCfgs()
    {
      foreach (var opt in _data.ElOptions)
      {
        opt.Id = MathLib.Utils.GuidUtils.GenerateGUID();
      }

      foreach (var varCfgs in (_data as FlexProjectTemplateData).VarElConfigs.Values)
      {
        foreach (var cfg in varCfgs)
        {
          cfg.Id = MathLib.Utils.GuidUtils.GenerateGUID();
          for (int i = 0; i < cfg.ElOptions.Count; i++)
          {
            if (i < this._data.ElOptions.Count)
            {
              if (cfg.ElOptions[i].Name == _data.ElOptions[i].Name)
              {
                cfg.ElOptions[i].Id = _data.ElOptions[i].Id;
              }
            }
            
          }
        }
      }
    }

    #endregion

    /// <summary>
    /// Serialized as "projecttmpdata"; adds the per-variant configuration dictionary, stored as
    /// "varcfgs", to the ordinary project data.
    /// </summary>
    [Serializable]
    [SerializedClass("projecttmpdata")]
    public class FlexProjectTemplateData : FlexProject.FlexProjectData
    {
      #region SERIALIZED DATA

      [Serialized("varcfgs")]
      private Dictionary<string, ElectricConfigurationList> _varCfgs;

      #endregion

      #region PROPERTIES
      public Dictionary<string, ElectricConfigurationList> VarElConfigs
      {
        get { return _varCfgs; }
        set { _varCfgs = value; }
      }
      #endregion

      #region CTOR
      public FlexProjectTemplateData()
        : base()
      {
        // Starts with an empty dictionary, so a new template can receive variant configurations
        // right away.
        _varCfgs = new Dictionary<string, ElectricConfigurationList>();
      }
      #endregion

      #region METHODS
      public override void Dispose()
      {
        // Drops the dictionary reference before the base cleanup runs.
        _varCfgs = null;
        base.Dispose();
      }
      #endregion
    }
  }
}
