using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.IO;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.Commands.Project
{
    /// <summary>
    /// Command for unpacking a compressed CaBOS project. If the project is
    /// from another computer, .hlp files can be also imported. The harness project is extracted to the given
    /// folder and all project's supporting files are copied to the specified paths.
    /// </summary>
    public class CmdUnpackProject : BaseProjectCmd
    {
        /// <summary>
        /// File path of packed project.
        /// </summary>
        private string _packedProjectFilePath;
        /// <summary>
        /// Destination folder for unpacked project.
        /// </summary>
        private string _workingFolder;
        /// <summary>
        /// Full name of unpacked project (with path).
        /// </summary>
        private string _projectFilePath;
        /// <summary>
        /// Overwrite mode, variants defined in <see cref="OverwriteMode"/>
        /// </summary>
        private OverwriteMode _overwriteMode;
        /// <summary>
        /// Delete existing project's folder before unpacking project.
        /// </summary>
        private bool _cleanProjectDir;
        /// <summary>
        /// Preserve project backup files.
        /// </summary>
        private bool _preserveBackup;
        /// <summary>
        /// Generate new project name, original is used if false. 
        /// Can be overriden by <see cref="_alternativeProjectName"/> assignment.
        /// </summary>
        private bool _generateAlternativeProjectName;
        /// <summary>
        /// Alternative project name.
        /// Default name is used if not specified.
        /// Name is overriden by <see cref="_generateAlternativeProjectName"/> parameter.
        /// </summary>
        private string _alternativeProjectName;
        /// <summary>
        /// Path and name of extracted project.
        /// </summary>
        private string _extractedProjectPath;
        /// <summary>
        /// Unpack progress
        /// </summary>
        private ProgressHelper _progress;
        /// <summary>
        /// Message that can be sended via gui.
        /// </summary>
        private string _message;
        /// <summary>
        /// Total steps of procedure.
        /// </summary>
        private const int _totalStep = 3;

        /// <summary>
        /// Progress is reported as a fraction from 0 to 1, in steps of one third (TotalStep).
        /// </summary>
        public event ProgressHandler OnProgressChanged;

        /// <summary>
        /// Gets a total progress step.
        /// </summary>
        public static int TotalStep
        {
            get { return _totalStep; }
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
        /// Gets or sets destination folder for unpacked project.
        /// </summary>
        public string WorkingFolder
        {
            get { return _workingFolder; }
            set { _workingFolder = value; }
        }

        /// <summary>
        /// Gets or sets full name of unpacked project (with path).
        /// </summary>
        public string ProjectFilePath
        {
            get { return _projectFilePath; }
            set { _projectFilePath = value; }
        }

        /// <summary>
        /// Path and name of extracted project.
        /// </summary>
        public string ExtractedProjectPath
        {
            get 
            {
                return _extractedProjectPath;
            }
            set
            {
                _extractedProjectPath = value;
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        /// <summary>
        /// Constructor of the class <see cref="CmdUnpackProject"/>.
        /// </summary>
        /// <param name="packedProjectFilePath"> Path to the packed Project. </param>
        /// <param name="workingFolder"> Destination folder for unpacked project. </param>
        /// <param name="overwriteMode"> Overwrite mode. </param>
        /// <param name="cleanProjectDir"> Remove folder of existing project. </param>
        /// <param name="preserveBackup"> Preserve project's backup files. </param>
        /// <param name="generateAlternativeProjectName"> Generate alternative (unique) name for project. </param>
        /// <param name="alternativeProjectName"> Specific name which will be used for project. </param>
        public CmdUnpackProject(string packedProjectFilePath, string workingFolder, OverwriteMode overwriteMode, bool cleanProjectDir, bool preserveBackup, bool generateAlternativeProjectName, string alternativeProjectName)
        {
            _packedProjectFilePath = packedProjectFilePath;
            _workingFolder = workingFolder;
            _overwriteMode = overwriteMode;
            _cleanProjectDir = cleanProjectDir;
            _preserveBackup = preserveBackup;
            _generateAlternativeProjectName = generateAlternativeProjectName;
            _alternativeProjectName = alternativeProjectName;
            // The helper maps the values passed to it onto the range 0 to 1 before it raises
            // OnProgressChanged.
            _progress = new ProgressHelper(RaiseOnProgressChanged, 0, 1); 
        }

        /// <summary>
        /// Executes command Unpack project.
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            int stepCounter = 0;
            try
            {
                ////detect project name
                string projectName = string.Empty;
                // An explicit alternative name takes priority; otherwise the archive file name
                // without its extension is used. For example "Door.hxzproj" unpacks to the folder
                // "Door".
                if (!_alternativeProjectName.IsNullOrEmpty())
                {
                    projectName = _alternativeProjectName;
                }
                else
                {
                    projectName = FlexIOBase.GetFileNameWithoutExt(_packedProjectFilePath);
                }
                string sDestDir = FlexIOBase.BuildPath(_workingFolder, projectName);

                if (FlexIOBase.DirExists(sDestDir))
                {
                    if (_generateAlternativeProjectName)
                    {
                        // A generated name skips every overwrite check below, because the target
                        // folder does not exist yet.
                        projectName = FindNewProjectFolderName(projectName, _workingFolder);
                        sDestDir = FlexIOBase.BuildPath(_workingFolder, projectName);
                    }
                    else
                    {
                        if (_overwriteMode == OverwriteMode.AskOverwrite)
                        {
                            string question = LRS.Instance["Studio", "ProjectAlreadyExistOverwrite", "ProjectAlreadyExistOverwrite"];
                            if (FlexMessageBox.ShowText(FlexMessageBox.Type.QUESTION, FlexMessageBox.Buttons.YES_NO, question) == DialogResult.No)
                            {
                                Break();
                                return;
                            }
                        }
                        // In this mode the overwrite goes ahead only when the existing .hxproj is
                        // read-only. If no project file is found, the flag stays false and the
                        // command breaks.
                        if (_overwriteMode == OverwriteMode.DoOverwriteReadOnly)
                        {
                            //refine readonly option: if existing project has read only, overwrite is not possible.
                            string existingProjectPath = FlexIOBase.GetFiles(sDestDir, false, "*.hxproj").FirstOrDefault();
                            bool headAttIsReadOnly = false;
                            if (existingProjectPath != null)
                            {
                                headAttIsReadOnly = File.GetAttributes(existingProjectPath).HasFlag(FileAttributes.ReadOnly);
                            }
                            if (!headAttIsReadOnly)
                            {
                                //show message
                                Message = string.Format(LRS.Instance["Studio", "CannotOverwriteProjectNotReadOnly", "CannotOverwriteProjectNotReadOnly"],existingProjectPath);
                                Break();
                                return;
                            }
                        }

                        //clean the existing sub folders
                        FlexIOBase.GetFiles(sDestDir, false, "*.*").ForEach(file => FlexIOBase.SetFileAttributes(file, FileAttributes.Normal));
                        try
                        {
                            // An error during cleaning is only written to the console; unpacking
                            // goes on over whatever is left in the folder.
                            if (_cleanProjectDir)
                            {
                                FlexIO.DeleteProjectDir(sDestDir, !_preserveBackup);
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.StackTrace);
                        }
                    }
                }

                _progress.SetProgress(stepCounter++ / (float)TotalStep);
                Zipper.UnzipToFolder(_packedProjectFilePath, sDestDir);
                _progress.SetProgress(stepCounter++ / (float)TotalStep);

                // This path is built from the archive name and is not updated when the project is
                // renamed; ExtractedProjectPath holds the final path.
                _projectFilePath = FlexIOBase.BuildPath(sDestDir, FlexIOBase.AddExtension(FlexIOBase.GetFileNameWithoutExt(_packedProjectFilePath), "hxproj"));

                //rename project name:
                string newProjPath = string.Empty;
                if (!_alternativeProjectName.IsNullOrEmpty())
                {
                    newProjPath = FlexIOBase.AddExtension(_alternativeProjectName, "hxproj");
                }
                else if (_generateAlternativeProjectName)
                {
                    newProjPath = FlexIOBase.AddExtension(projectName, "hxproj");
                }
                else
                {
                    newProjPath = FlexIOBase.AddExtension(FlexIOBase.GetFileNameWithoutExt(_packedProjectFilePath), "hxproj");
                }
                // The first .hxproj found in the folder is taken as the unpacked project. If old
                // project files are still there, that may be the wrong file.
                string oldFProjPath = FlexIOBase.GetFiles(sDestDir, false, "*.hxproj").FirstOrDefault();
                try
                {
                    string newProjFullPath = FlexIOBase.BuildPath(sDestDir, newProjPath);
                    // A null path here (no project file found) throws and ends the command with
                    // Break, with the files already extracted left in place.
                    FlexIOBase.MoveFile(oldFProjPath, newProjFullPath, OVER_MODE.OverwriteReadOnly);
                    _extractedProjectPath = newProjFullPath;
                }
                catch (Exception)
                {
                    Break();
                    return;
                }

                _progress.SetProgress(stepCounter++ / (float)TotalStep);

                Finish();
            }
            catch (Exception ex)
            {
                Log.WriteVerbose("{0} failed: {1}", this, ex.ToString());
                Break();
            }
        }

        /// <summary>
        /// <see cref="Clone"/>
        /// </summary>
        public override object Clone()
        {
            return new CmdUnpackProject(_packedProjectFilePath, _workingFolder, _overwriteMode, _cleanProjectDir, _preserveBackup, _generateAlternativeProjectName, _alternativeProjectName);
        }

        private string FindNewProjectFolderName(string projectName, string folder)
        {
            string newName = projectName;
            int iCtr = 0;
            if (!FlexIOBase.DirExists(folder))
            {
                return projectName;
            }

            HashSet<string> existingNames = new HashSet<string>();
            // Folder names go through GetFileNameWithoutExt, so "Door.v2" counts as "Door". That
            // can only make a taken name look taken, never the reverse.
            foreach (string dir in FlexIOBase.GetDirs(folder))
            {
                string name = FlexIOBase.GetFileNameWithoutExt(dir);
                if (!existingNames.Contains(name))
                {
                    existingNames.Add(name);
                }
            }
            // The first free suffix wins. With "Door" and "Door_1" present the result is "Door_2";
            // the counter restarts from the base name each time, so suffixes do not stack.
            while (existingNames.Contains(newName))
            {
                iCtr++;
                newName = projectName + "_" + iCtr;
            }

            return newName;
        }

        private void RaiseOnProgressChanged(float prog)
        {
            OnProgressChanged?.Invoke(this, prog);
        }
    }
}
