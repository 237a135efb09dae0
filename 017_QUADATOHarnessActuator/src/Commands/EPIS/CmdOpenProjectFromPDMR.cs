/*
 * Opens a project handed over from PDM by taking a packed project from the configured transfer
 * folder, unpacking it into the local projects folder, opening it, importing its properties from a
 * metadata file and saving it. The command's single data request runs Process, which walks these
 * steps in order and reports them through ProgressHolder. Progress starts at seven steps and gains
 * one when an open project must be closed first. The unpack step's own progress feeds
 * Unpack_OnProgressChanged, which places it within the overall bar. The injected PDM-to-HPD
 * actions wrap the restore with a pre hook before unpacking and a post hook after the property
 * import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ImportExport;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    [CommandRecord("episOpenProjectFromPDM")]
    public class CmdOpenProjectFromPDMR : BaseEpisRecordableCommand
    {
        /// <summary>
        /// When true, every file in the extracted project's folder is marked read-only after
        /// unpacking; when false, those files get the Normal attribute.
        /// </summary>
        protected bool readOnly;

        /// <summary>
        /// Supplies the pre- and post-processing hooks run around the restore, and shares this
        /// command's progress holder.
        /// </summary>
        private readonly IPdm2HpdEpisActions _episActions;

        /// <summary>
        /// Empty means no file was named, so Process lists the transfer folder and picks or asks
        /// for a file.
        /// </summary>
        private readonly string _hxzprjName = string.Empty;

        /// <summary>
        /// Kept only so CreateClone can rebuild the command with the same progress setting.
        /// </summary>
        private readonly bool _hasProg;

        public CmdOpenProjectFromPDMR(bool hasProg) : base(hasProg)
        {
            _hasProg = hasProg;
            // Created here so every constructor overload gets the hooks, since all of them chain
            // to this one.
            _episActions = new Pdm2HpDEpisActions(this.ProgressHolder);
            // Seven base steps; Process adds one more when it has to close a project that is
            // already open.
            ProgressHolder.TotalSteps = 7;
        }

        public CmdOpenProjectFromPDMR(bool readOnly, bool hasProg) : this(hasProg)
        {
            this.readOnly = readOnly;
        }

        public CmdOpenProjectFromPDMR(string hxzprjName, bool hasProg) : this(hasProg)
        {
            _hxzprjName = hxzprjName;
        }

        public CmdOpenProjectFromPDMR(string hxzprjName, bool readOnly, bool hasProg) : this(hasProg)
        {
            _hxzprjName = hxzprjName;
            this.readOnly = readOnly;
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // The command asks for no input; its one request just runs Process.
            yield return new DataRequests.EmptyRequest(this, Process);
        }

        protected override BaseRecordableCommand CreateClone()
        {
            // The clone keeps the name, the read-only flag and the progress setting.
            return new CmdOpenProjectFromPDMR(_hxzprjName, readOnly, _hasProg);
        }

        private void Process()
        {
            try
            {
                ProgressHolder.BeginProgress(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Epis", "OpenProjectPdm", "Open project from PDM in progress"], false);
                // Closing first keeps the opened project from replacing one that still has pending
                // work; cancelling the close cancels the whole command.
                if (FlexProject.CurrentProject != null)
                {
                    ProgressHolder.TotalSteps++;
                    ProgressHolder.UpdateProgress(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Project", "ProjectClose", "Closing project"] + " ...");
                    CommandBase commandBase = new CmdCloseProject();
                    commandBase.Execute();
                    if (commandBase.IsCanceled)
                    {
                        Break();
                        return;
                    }
                }
                string sourceFileName;
                string fileDropPath = EpisInfo.Config.Definition.TransferpathPdm2HpdProjects;
                // A given name is tried first as a path on its own and then inside the transfer
                // folder; if neither exists, the error is logged and the command breaks.
                if (!_hxzprjName.IsNullOrEmpty())
                {
                    if (FlexIOBase.FileExists(_hxzprjName))
                    {
                        sourceFileName = _hxzprjName;
                    }
                    else if (FlexIOBase.FileExists(FlexIOBase.CombinePath(new string[]
                    {
                    fileDropPath,
                    _hxzprjName
                    })))
                    {
                        sourceFileName = FlexIOBase.CombinePath(new string[]
                        {
                    fileDropPath,
                   _hxzprjName
                        });
                    }
                    else
                    {
                        Log.Error("{0}: File {1} not found - Break.", new object[]
                        {
                    this,
                    _hxzprjName
                        });
                        Break();
                        return;
                    }
                }
                else
                {
                    // With no name given, the transfer folder is listed with ZipPrjFilter: no
                    // match shows an error and breaks, exactly one match is used directly, and
                    // several matches let the user choose.
                    List<string> files = FlexIOBase.GetFiles(fileDropPath, false, ZipPrjFilter);
                    if (files.Count == 0)
                    {
                        FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, string.Format(Singleton< QUADATO.Harness.Common.LrsSystem.LRS >.Instance["Epis", "ProjectDoesNotExist", "Project does not exist in {0}"], fileDropPath));
                        Log.WriteVerbose("{0}: cmdOpenProjectFromPDM - Break.", new object[]
                        {
                    this
                        });
                        Break();
                        return;
                    }
                    if (files.Count == 1)
                    {
                        sourceFileName = files[0];
                    }
                    else
                    {
                        CommandBase selectFileCommand = new CmdSelectFileFromFolder(fileDropPath, ZipPrjFilter);
                        selectFileCommand.Execute();
                        if (selectFileCommand.IsCanceled)
                        {
                            Break();
                            return;
                        }
                        sourceFileName = ((CmdSelectFileFromFolder)selectFileCommand).SelectedFileName;
                    }
                }
                ProgressHolder.UpdateProgress(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Studio", "StudioProcRestoringProject", "Restoring project"] + " ...");
                string transferFolder = EpisInfo.Config.Definition.TransferpathPdm2HpdProjects;
                string localProjectsPath = EpisInfo.Config.Definition.LocalProjectsPath;
                // An empty configured local path falls back to the studio's default projects root.
                if (localProjectsPath.IsNullOrEmpty())
                {
                    localProjectsPath = StudioSettings.Instance.DeafultProjectsRoot;
                }
                // The unpack, open and import steps run only in the else branch, when no project
                // is open at this point.
                if (FlexProject.CurrentProject != null)
                {
                    CommandBase closeProject = new CmdCloseProject();
                    closeProject.Execute();
                    if (closeProject.IsCanceled)
                    {
                        Break();
                        return;
                    }
                }
                else
                {
                    ProgressHolder.UpdateProgress(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Studio", "StudioProcRestoringProject", "Restoring project"] + " ...");
                    // A false result from the pre hook breaks the command with the pre-action step
                    // label before anything is unpacked.
                    if (!_episActions.ProjectPdm2HpdPreProcess())
                    {
                        this.BreakCommand(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Commands", Constants.PreActionStep], "PreProjectPdmToHpd");
                        return;
                    }
                    CmdUnpackProject cmdUnpackProject = new CmdUnpackProject(FlexIOBase.CombinePath(new string[]
                    {
                        transferFolder,
                        sourceFileName
                    }), localProjectsPath, OverwriteMode.DoOverwriteReadOnly, true, false, false, null);
                    // Subscribed before Execute so the unpack's progress events reach the dialog
                    // while it runs.
                    cmdUnpackProject.OnProgressChanged += Unpack_OnProgressChanged;
                    cmdUnpackProject.Execute();
                    // After unpacking, the current step jumps by the unpack's step count, so later
                    // overall progress starts after the unpack's share.
                    ProgressHolder.IncrementCurrentStep(CmdUnpackProject.TotalStep);
                    if (cmdUnpackProject.IsCanceled)
                    {
                        // The unpack's own message is shown when it has one; otherwise a generic
                        // restore failure message is shown.
                        if (cmdUnpackProject.Message.IsNotNullOrEmpty())
                        {
                            FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, cmdUnpackProject.Message);
                        }
                        else
                        {
                            FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Studio", "restore_project_failed", "Restore project action failed."]);
                        }
                        Break();
                    }
                    else
                    {
                        ProgressHolder.UpdateProgress(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Studio", "StudioProcRestoringProject", "Restoring project"] + " ...");
                        // Applied before the project is opened, so the opened files already carry
                        // the requested read-only state.
                        this.SetDocumentReadOnly(cmdUnpackProject.ExtractedProjectPath, readOnly);
                        var newProjectPath = FlexIOBase.GetFileNameWithoutExt(sourceFileName);
                        // The project file is expected at localProjectsPath, then a folder named
                        // after the source file without its extension, then that name plus
                        // ".hxproj"; a source file named Alpha with any extension gives
                        // localProjectsPath\Alpha\Alpha.hxproj.
                        CommandBase openProject = new CmdOpenProject(FlexIOBase.CombinePath(new[] {
                            localProjectsPath,
                            newProjectPath,
                            FlexIOBase.AddExtension(newProjectPath, "hxproj").ToString()
                         }));
                        openProject.Execute();
                        if (openProject.IsCanceled)
                        {
                            FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, string.Format(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Epis", "OpeningProjectFailed", "Failed to open project {0}."], newProjectPath));
                            Break();
                        }
                        else
                        {
                            var dictionary = new EpisProjectPropertyMappingDict();
                            ProgressHolder.UpdateProgress(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Epis", "ImportData", "Import data"] + " ...");
                            // The metadata path is built as the transfer folder, then the source
                            // file name as a folder, then that name plus ".xml".
                            var metadataFilePath = FlexIOBase.CombinePath(new[] { transferFolder, sourceFileName, sourceFileName + ".xml" });
                            // Maps each configured PropertyName to its user property name and
                            // type; when a name appears twice, the first entry is kept and later
                            // ones are skipped.
                            EpisInfo.Config.Metadata.ForEach(metadata => {
                            
                                if (!dictionary.ContainsKey(metadata.PropertyName))
                                {
                                    // Preset to Unknown before parsing the configured type text.
                                    var episBOMPropertyType = EpisBOMPropertyType.Unknown;
                                    Enum<EpisBOMPropertyType>.TryParse(metadata.PropertyType, ref episBOMPropertyType);
                                    dictionary.Add(metadata.PropertyName, new EpisProjectProperty(metadata.UserPropertyName, episBOMPropertyType));
                                }
                            });
                        
                            var importEmptyProperties = EpisInfo.Config.Definition.ImportEmptyProperties;

                            CommandBase importProperties = new CmdImportProjectPropertiesFromMetafile(metadataFilePath, dictionary, importEmptyProperties, EpisInfo.Config.Definition.BackupFiles);
                            importProperties.Execute();

                            ProgressHolder.UpdateProgress(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Commands", Constants.PostActionStep] + " ...");
                            // A false result from the post hook breaks and returns, so the project
                            // is not saved by this command.
                            if (!_episActions.ProjectPdm2HpdPostProcess())
                            {
                                this.BreakCommand(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Commands", Constants.PostActionStep], "PostProjectPdmToHpd");
                                return;
                            }
                            if (EpisInfo.Config.Definition.BackupFiles)
                            {
                                // A failed backup is reported through an assertion and does not
                                // stop the command, so the source file is still deleted below.
                                try
                                {
                                    BaseEpisCommand.BackupExportedFile(sourceFileName);
                                }
                                catch (Exception ex)
                                {
                                    RedPillMod.Assert(false, "dev.reviewer", "Backup failed. " + ex, true, false, false);
                                }
                            }
                            FlexIOBase.DeleteFile(sourceFileName, true);
                            ProgressHolder.UpdateProgress(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Epis", "ImportData", "Importing data"] + " ...");
                        }
                    }
                }
                // Any break on the way stops here, so only a run that was not cancelled saves the
                // project and finishes.
                if (IsCanceled)
                {
                    return;
                }
                new CmdSaveProject().Execute();
                Finish();
            }
            catch (Exception ex)
            {
                // When no name was given, the message is formatted with an empty name.
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, string.Format(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Epis", "OpeningProjectFailed", "Failed to open project {0}."], _hxzprjName ?? string.Empty));
                Log.WriteException(ex, true);
                Break();
            }
        }

        /// <summary>
        /// Updates the progress bar in the dialog
        /// </summary>
        protected void Unpack_OnProgressChanged(object sender, float progress)
        {
            // The unpack's share of the bar is its step count divided by the total steps.
            float currentStepProgressWeight = CmdUnpackProject.TotalStep / (float)ProgressHolder.TotalSteps;
            // Adds the unpack's fraction to the steps already done; with TotalSteps 8, CurrentStep
            // 2, an unpack spanning 2 steps and progress 0.5, the result is 2/8 + 2/8 × 0.5 =
            // 0.375.
            float totalProgress = ProgressHolder.CurrentStep / (float)(ProgressHolder.TotalSteps) + currentStepProgressWeight * progress;
            ProgressHolder.UpdateProgress(totalProgress, Singleton< QUADATO.Harness.Common.LrsSystem.LRS >.Instance["Studio", "StudioProcRestoringProject", "Restoring project"] + " ...");
        }

        /// <summary>
        /// This method sets attribute Files.ReadOnly to the whole Folder
        /// </summary>
        private void SetDocumentReadOnly(string path, bool readOnly)
        {
            // Works on the folder that contains the given path, not on the path itself.
            foreach (string file in FlexIOBase.GetFiles(FlexIOBase.GetParentPath(path), false, "*.*"))
            {
                // Each file is handled on its own, so an exception on one file only skips that
                // file.
                try
                {
                    if (readOnly)
                    {
                        FlexIOBase.SetFileAttributes(file, FileAttributes.ReadOnly);
                        continue;
                    }
                    FlexIOBase.SetFileAttributes(file, FileAttributes.Normal);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
