using System;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;
using QUADATO.Harness.Actuator.Commands.BaseCommands;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    /// <summary>
    /// Command for packing (compressing) a CaBOS project and preparing it in a directory such that is can be
    /// transfered on a different computer. Project's settings, attached files and used library parts
    /// are detected and copied. A compressed "harness" file is created.
    /// </summary>
    public class CmdPackProject : BaseProjectCmd
    {
        private string _targetPackedProjectFolder;
        private string _packedProjectFilePath;
        private string _targetPackedFileName;
        private FlexProject.ProgressInfo _progressInfo = null;


        /// <summary>
        /// Constructor of the class <see cref="CmdPackProject"/>.
        /// </summary>
        /// <param name="targetPackedProjectFolder"> Target folder of packed project. </param>
        public CmdPackProject(string targetPackedProjectFolder, string targetPackedFileName, FlexProject.ProgressInfo progressInfo = null)
        {
            _targetPackedFileName = targetPackedFileName;
            _targetPackedProjectFolder = targetPackedProjectFolder;
            _progressInfo = progressInfo;
        }

        /// <summary>
        /// Executes command Pack project.
        /// </summary>        
        public override void Execute()
        {
            base.Execute();
            try
            {
                //copy whole project content to temp folder
                FlexProject flexProject = FlexProject.CurrentProject;

                //1.create temp subfolder somewhere
                string tempSubdir = FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), Guid.NewGuid().ToString("N"));
                // The archive root is a folder named after the project, with LibParts and
                // AttachedDocs beside the project file.
                string sDestDir = FlexIOBase.BuildPath(tempSubdir, flexProject.Name);
                //copy LibPartDBs folder
                string sLibDir = FlexIOBase.BuildPath(sDestDir, "LibParts");
                FlexIOBase.CreateDir(sLibDir);
                string sAttachedDir = FlexIOBase.BuildPath(sDestDir, "AttachedDocs");
                FlexIOBase.CreateDir(sAttachedDir);
                string sProjectZipPath = FlexIOBase.BuildPath(sDestDir, flexProject.Name + "." + flexProject.GetFileExtension());
                FlexIOBase.CopyFile(flexProject.Path, sProjectZipPath, OVER_MODE.OverwriteReadOnly);

                // The metadata file is taken only from the folder that holds the project file, and
                // is included only if it exists.
                string sMetaFilePath = FlexIOBase.BuildPath(FlexIOBase.GetParentPath(flexProject.Path), StructuredBOMConfig.EISFileName);
                if (FlexIOBase.FileExists(sMetaFilePath))
                {
                    FlexIOBase.CopyFile(sMetaFilePath, FlexIOBase.BuildPath(sDestDir, StructuredBOMConfig.EISFileName), OVER_MODE.OverwriteReadOnly);
                }

                // Estimate progress steps
                if (_progressInfo != null)
                {
                    _progressInfo.ProgressVal = 0;
                    // One step for each document and one for the zipping. The loop uses only the
                    // first half, so the bar jumps at the end. For example, 5 documents give a
                    // maximum of 11; the bar reaches 5/11 and then 6/11.
                    _progressInfo.ProgressMax = (2 * flexProject.GetAllDocuments<IFlexStudioDocument>().Count) + 1;
                }

                //fetch the project and copy attached and editor & layer
                foreach (IFlexStudioDocument prjDoc in flexProject.GetAllDocuments<IFlexStudioDocument>())
                {
                    if (_progressInfo != null)
                    {
                        _progressInfo.ProgressVal++;
                        // If ProgressVal and ProgressMax are integer types, this division
                        // truncates to 0 until the values are equal.
                        EventProvider.Instance.Invoke(NamedEvents.Progress_Value, this, new object[] { _progressInfo.ProgressVal / _progressInfo.ProgressMax, LRS.Instance["PleaseWait", "PleaseWait"] });
                    }

                    // Attached documents are stored by name alone, so two attachments with the
                    // same Name overwrite each other.
                    if (prjDoc is QUADATO.Harness.ProjectCore.FlexAttachedDoc)
                    {
                        if (FlexIOBase.FileExists(prjDoc.Path))
                            FlexIOBase.CopyFile(prjDoc.Path, FlexIOBase.BuildPath(sAttachedDir, prjDoc.Name), OVER_MODE.OverwriteReadOnly);
                        if (FlexIOBase.FileExists(prjDoc.BackupPath))
                            FlexIOBase.CopyFile(prjDoc.BackupPath,
                                                FlexIOBase.BuildPath(sAttachedDir, 
                                                FlexIOBase.GetFileName(prjDoc.BackupPath)),
                                                OVER_MODE.OverwriteReadOnly);
                    }
                    else 
                    {
                        if (FlexIOBase.FileExists(prjDoc.Path))
                            FlexIOBase.CopyFile(prjDoc.Path, FlexIOBase.BuildPath(sDestDir, prjDoc.Name + "." + prjDoc.GetFileExtension()), OVER_MODE.OverwriteReadOnly);
                        if (FlexIOBase.FileExists(prjDoc.BackupPath))
                            FlexIOBase.CopyFile(prjDoc.BackupPath, FlexIOBase.BuildPath(sDestDir, FlexIOBase.GetFileName(prjDoc.BackupPath)), OVER_MODE.OverwriteReadOnly);
                    }
                }

                foreach (string sPath in FlexProject.CurrentProject.GetListOfUsedLibraryFiles(_progressInfo))
                {
                    string from = FlexIOBase.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath, sPath);
                    if (FlexIOBase.FileExists(from))
                        FlexIOBase.CopyFile(from, FlexIOBase.BuildPath(sLibDir, sPath), OVER_MODE.OverwriteReadOnly);
                }

                //zip the temp work folder content
                string zipName = string.Empty;
                // An empty name, or one made only of whitespace, gives the default "<project
                // name>.hxzproj" in the target folder.
                if(_targetPackedFileName.IsNullOrWhiteSpace())
                {
                    //default file name:
                    zipName = FlexIOBase.BuildPath(_targetPackedProjectFolder, FlexIOBase.AddExtension(flexProject.Name, "hxzproj"));
                }
                else
                {
                    zipName = FlexIOBase.BuildPath(_targetPackedProjectFolder, _targetPackedFileName);
                }
                Zipper.ZipFolder(sDestDir, zipName);

                if (_progressInfo != null)
                {
                    _progressInfo.ProgressVal += 1;
                    EventProvider.Instance.Invoke(NamedEvents.Progress_Value, this, new object[] { _progressInfo.ProgressVal / _progressInfo.ProgressMax, LRS.Instance["PleaseWait", "PleaseWait"] });
                }

                _packedProjectFilePath = zipName;
                // Only the project folder is deleted; the GUID folder above it stays in the temp
                // directory.
                FlexIOBase.DeleteDir(sDestDir, true);

                Finish();
            }
            catch (Exception ex)
            {
                RedPillMod.Assert(false, "john.doe", $"{this} failed: {ex}");
                Break();
            }
        }

        /// <summary>
        /// <see cref="Clone"/>
        /// </summary>
        public override object Clone()
        {
            base.Execute();
            // The progress object and the packed path are not carried into the clone.
            return new CmdPackProject(_targetPackedProjectFolder, _targetPackedFileName);
        }

        /// <summary>
        /// Gets or sets target folder of packed project.
        /// </summary>
        public string TargetPackedProjectFolder
        {
            get { return _targetPackedProjectFolder; }
            set { _targetPackedProjectFolder = value; }
        }

        /// <summary>
        /// Gets or sets file path of packed project.
        /// </summary>
        public string PackedProjectFilePath
        {
            get { return _packedProjectFilePath; }
            set { _packedProjectFilePath = value; }
        }

        /// <summary>
        /// Gets or sets file name of packed project. If not used, defaut project name and path is used.
        /// </summary>
        public string TargetPackedFileName
        {
            get { return _targetPackedFileName; }
            set { _targetPackedFileName = value; }
        }
    }
}
