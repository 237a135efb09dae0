/*
 * Provides two abstract bases for EPIS transfer commands: one sends the current project out to
 * TransferpathHpd2PdmProjects, and the other restores a project from TransferpathPdm2HpdProjects.
 * The outgoing side runs an optional configured pre-process, packs the project and writes an XML
 * metadata file from the configured property mapping. It reports failures through Resolve. The
 * incoming side closes any open project, then unpacks and opens the restored one, imports its
 * properties, optionally backs it up and deletes the transfer file. It tracks its progress as
 * _currentStep over _totalStep. All paths, timeouts and mappings come from EpisInfo.Config.
 */
using QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.IO.IOExceptions;
using QUADATO.Harness.ProjectCore;
using System;
using System.Collections.Generic;
using System.IO;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    /// <summary>
    /// Shared steps for sending the current project out. PrepareProjectForTransfer and SaveProject
    /// return false when no project is open or a sub-command is cancelled.
    /// </summary>
    public abstract class BaseHpD2PdmEpisRecordableCommand : BaseEpisRecordableCommand
    {
        protected BaseHpD2PdmEpisRecordableCommand() : base(false)
        {

        }

        protected BaseHpD2PdmEpisRecordableCommand(bool showProgress) : base(showProgress)
        {

        }

        /// <summary>
        /// A null or empty process means no hook is configured, so nothing runs. timeout is in
        /// seconds: the TimeSpan arguments are days, hours, minutes and seconds, so 30 gives a 30
        /// second limit.
        /// </summary>
        protected void CallPreOrPostProcess(string process, int timeout)
        {
            if (string.IsNullOrEmpty(process))
            {
                return;
            }

            var timeoutTimeSpan = new TimeSpan(0, 0, 0, timeout);
            var cmd = new CmdExec(CmdExec.ExecTypeEnum.RunAndWaintUntilTimeout, process) { TimeOut = timeoutTimeSpan };
            cmd.Execute();
        }

        /// <summary>
        /// The four hooks differ only in the process they pass. Pre hooks share PreProcessTimeout
        /// and post hooks share PostProcessTimeout.
        /// </summary>
        protected void CallPreProjectHpdToPdm()
        {
            CallPreOrPostProcess(EpisInfo.Config.Definition.ProjectHpd2PdmPreProcess, EpisInfo.Config.Definition.PreProcessTimeout);
        }

        protected void CallPostProjectHpdToPdm()
        {
            CallPreOrPostProcess(EpisInfo.Config.Definition.ProjectHpd2PdmPostProcess, EpisInfo.Config.Definition.PostProcessTimeout);
        }

        protected void CallPreDocumentHpDToPdm()
        {
            CallPreOrPostProcess(EpisInfo.Config.Definition.DocumentHpd2PdmPreProcess, EpisInfo.Config.Definition.PreProcessTimeout);
        }

        protected void CallPostDocumentHpDToPdm()
        {
            CallPreOrPostProcess(EpisInfo.Config.Definition.DocumentHpd2PdmPostProcess, EpisInfo.Config.Definition.PostProcessTimeout);
        }

        /// <summary>
        /// Writes &lt;NameZipPrj&gt;.xml into the same folder given to CmdPackProject and returns
        /// whether the export command finished.
        /// </summary>
        protected bool CreateMetadataFile()
        {
            string path = FlexIOBase.CombinePath(EpisInfo.Config.Definition.TransferpathHpd2PdmProjects, FlexProject.CurrentProject.NameZipPrj + ".xml");

            // Keyed by name and type together, so one name may map once per type. For a repeated
            // pair the first metadata entry wins, which keeps Add from throwing.
            Dictionary<(string, string), string> dictionary = new Dictionary<(string, string), string>();
            EpisInfo.Config.Metadata.ForEach(metadata => 
                        {
                            if (!dictionary.ContainsKey((metadata.PropertyName, metadata.PropertyType)))
                            {
                                dictionary.Add((metadata.PropertyName, metadata.PropertyType), metadata.UserPropertyName);
                            }
                        });

            var cmd = new CmdProjectsExportPropertiesToMetafile(path, dictionary);
            cmd.Execute();
            return cmd.IsFinished;
        }

        /// <summary>
        /// The tuple is a value copy, so these defaults affect only this call. A null log message
        /// becomes empty, and an empty box message falls back to the log message.
        /// </summary>
        protected void Resolve(Exception e, (string logMessage, string messageBoxMessage) episExportStep)
        {
            if(episExportStep.logMessage == null)
            {
                episExportStep.logMessage = string.Empty;
            }

            if (string.IsNullOrEmpty(episExportStep.messageBoxMessage))
            {
                episExportStep.messageBoxMessage = episExportStep.logMessage;
            }

            // Only IO failures append the exception text to the box; both branches log the full
            // exception.
            if (e is FileIOException)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, Singleton<LRS>.Instance["Commands", Constants.ActionCompletedWithErrors] + Environment.NewLine + Singleton<LRS>.Instance["Epis", episExportStep] + Environment.NewLine + e.Message);
                Log.WriteMessageWithException(episExportStep.logMessage, e);
            }
            else
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, Singleton<LRS>.Instance["Commands", Constants.ActionCompletedWithErrors] + Environment.NewLine + Singleton<LRS>.Instance["Epis", episExportStep]);
                Log.WriteMessageWithException(episExportStep.logMessage, e);
            }
        }

        /// <summary>
        /// With RemoveProjectFromHpd set, the project is deleted through DeleteProject. Otherwise
        /// its files are made read-only in place.
        /// </summary>
        public bool DeleteMakeReadonlyProject(string projectFolder)
        {
            if (EpisInfo.Config.Definition.RemoveProjectFromHpd)
            {
                return DeleteProject(projectFolder);
            }
            else
            {
                try
                {
                    // The first failing file stops the loop, so earlier files stay read-only and
                    // the rest are left unchanged. The result is then false.
                    FlexIOBase.GetFiles(projectFolder, false).ForEach(file => FlexIOBase.SetFileAttributes(file, FileAttributes.ReadOnly));
                }
                catch (Exception e)
                {
                    Log.WriteMessageWithException("EPIS CheckIn - Make Readonly failed", e);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The pre-process hook runs before packing, so anything it changes is packed. The metadata
        /// file is written only after a pack that was not cancelled.
        /// </summary>
        public bool PrepareProjectForTransfer()
        {
            if (FlexProject.CurrentProject == null) 
            {
                return false;
            }

            // Project is needed to be prepared for transportation
            CallPreProjectHpdToPdm();
            if (IsCanceled)
            {
                return false;
            }

            CommandBase cmd = new CmdPackProject(EpisInfo.Config.Definition.TransferpathHpd2PdmProjects, null, null);
            cmd.Execute();
            if (cmd.IsCanceled)
            {
                return false;
            }

            return CreateMetadataFile();
        }

        public bool SaveProject()
        {
            if (FlexProject.CurrentProject == null) 
            {
                return false;
            }

            var cmd = new CmdSaveProject();
            cmd.Execute();
            if (cmd.IsCanceled)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Base Pdm To Hpd Command
    /// </summary>
    public abstract class BasePdm2HpDEpisRecordableCommand : BaseEpisRecordableCommand
    {
        /// <summary>
        /// Each progress update shows _currentStep / _totalStep, then advances _currentStep.
        /// _totalStep must hold the full count, including CmdUnpackProject.TotalStep, before
        /// Pdm2HpD runs.
        /// </summary>
        protected int _totalStep;
        protected int _currentStep;

        public BasePdm2HpDEpisRecordableCommand(bool hasProg = false) : base(hasProg)
        {
        }        

        protected void CallPreProjectPdmToHpd()
        {
            string process = EpisInfo.Config.Definition.ProjectPdm2HpdPreProcess;
            var timeout = new TimeSpan(0, 0, 0, EpisInfo.Config.Definition.PreProcessTimeout);
            if (string.IsNullOrEmpty(process))
            {
                return;
            }

            var cmd = new CmdExec(CmdExec.ExecTypeEnum.RunAndWaintUntilTimeout, process) { TimeOut = timeout };
            cmd.Execute();
        }

        protected void CallPostProjectPdmToHpd()
        {
            string process = EpisInfo.Config.Definition.ProjectPdm2HpdPostProcess;
            var timeout = new TimeSpan(0, 0, 0, EpisInfo.Config.Definition.PostProcessTimeout);
            if (string.IsNullOrEmpty(process))
            {
                return;
            }

            var cmd = new CmdExec(CmdExec.ExecTypeEnum.RunAndWaintUntilTimeout, process) { TimeOut = timeout };
            cmd.Execute();
        }

        /// <summary>
        /// A cancel at close, unpack or open calls Break and returns at once, which skips the
        /// import, hooks, backup and delete.
        /// </summary>
        protected void Pdm2HpD(string prjToUnzip, bool readOnly = false)
        {
            string srcPrjTransferPath = EpisInfo.Config.Definition.TransferpathPdm2HpdProjects;
            string path4UnpackProject = EpisInfo.Config.Definition.LocalProjectsPath;
            // An empty LocalProjectsPath falls back to DeafultProjectsRoot.
            if (path4UnpackProject.IsNullOrEmpty())
            {
                path4UnpackProject = StudioSettings.Instance.DeafultProjectsRoot;
            }

            if (FlexProject.CurrentProject != null)
            {
                CommandBase cmdCloseProject = new CmdCloseProject();
                cmdCloseProject.Execute();
                if (cmdCloseProject.IsCanceled)
                {
                    Break();
                    return;
                }
            }

            // Post-increment means the fraction uses the step before advancing. With _totalStep 10
            // and _currentStep 0 this shows 0.0 and leaves _currentStep at 1.
            ProgressHolder.UpdateProgress((float)_currentStep++ / _totalStep, Singleton<LRS>.Instance["Studio", "StudioProcRestoringProject", "Restoring project"] + " ...");
            CallPreProjectPdmToHpd();

            var cmdUnpackProject = new CmdUnpackProject(
                FlexIOBase.CombinePath(srcPrjTransferPath, prjToUnzip),
                path4UnpackProject,
                OverwriteMode.DoOverwriteReadOnly,
                true,
                false, 
                false,
                null
               );
            cmdUnpackProject.OnProgressChanged += Unpack_OnProgressChanged;

            cmdUnpackProject.Execute();
            // The unpack span is added only after Execute returns. During the unpack,
            // Unpack_OnProgressChanged still sees the earlier step and adds the partial span
            // itself.
            _currentStep += CmdUnpackProject.TotalStep;

            if (cmdUnpackProject.IsCanceled)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, Singleton<LRS>.Instance["Epis", "restore_project_failed", "Restore project action failed."]);

                Break();
                return;
            }

            ProgressHolder.UpdateProgress((float)_currentStep++ / _totalStep, Singleton<LRS>.Instance["Studio", "StudioProcRestoringProject", "Restoring project"] + " ...");
            // Works on the parent folder of the extracted path, so every file beside it gets the
            // attribute.
            SetDocumentReadOnly(cmdUnpackProject.ExtractedProjectPath, readOnly);

            var hxprojName = FlexIOBase.GetFileNameWithoutExt(prjToUnzip);

            // Expects the layout <root>/<name>/<name>.hxproj, where name is prjToUnzip without its
            // extension.
            var cmdOpenProject = new CmdOpenProject(FlexIOBase.CombinePath(path4UnpackProject, hxprojName, FlexIOBase.AddExtension(hxprojName, "hxproj")));
            cmdOpenProject.Execute();

            if (cmdOpenProject.IsCanceled)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, string.Format(Singleton<LRS>.Instance["Epis", "OpeningProjectFailed", "Failed to open project {0}."], hxprojName));

                Break();
                return;
            }

            ProgressHolder.UpdateProgress((float)_currentStep++ / _totalStep, Singleton<LRS>.Instance["Epis", "ImportData", "Import data"] + " ...");

            string metadataFilePath = FlexIOBase.CombinePath(srcPrjTransferPath, prjToUnzip, prjToUnzip + ".xml");

            // Keyed by name alone, unlike the export mapping, so for a repeated name only the
            // first entry's user name and type are used.
            var dictionary = new EpisProjectPropertyMappingDict();
            EpisInfo.Config.Metadata.ForEach(metadata => 
                        {
                            if (!dictionary.ContainsKey(metadata.PropertyName))
                            {
                                dictionary.Add(metadata.PropertyName, new EpisProjectProperty(metadata.UserPropertyName, Enum<EpisBOMPropertyType>.Parse(metadata.PropertyType)));
                            }
                        });            
            bool importEmptyProperties = EpisInfo.Config.Definition.ImportEmptyProperties;

            var cmdImportProjectPropertiesFromMetafile = new CmdImportProjectPropertiesFromMetafile(
                metadataFilePath, 
                dictionary,
                importEmptyProperties,
                EpisInfo.Config.Definition.BackupFiles);

            cmdImportProjectPropertiesFromMetafile.Execute();

            // The post-process hook, backup and delete run whatever the import's outcome.
            CallPostProjectPdmToHpd();

            if(EpisInfo.Config.Definition.BackupFiles)
            {
                // A failed backup only raises an assert, so the transfer file is still deleted
                // below.
                try
                {
                    BaseEpisCommand.BackupExportedFile(prjToUnzip);
                }
                catch (Exception e)
                {
                    RedPillMod.Assert(false, "qa.owner", "Backup failed. " + e.ToString(), true, false, false);
                }
            }

            FlexIOBase.DeleteFile(prjToUnzip, true);

            ProgressHolder.UpdateProgress((float)_currentStep++ / _totalStep, Singleton<LRS>.Instance["Epis", "ImportData", "Importing data"] + " ...");
        }

        private void Unpack_OnProgressChanged(object sender, float progress)
        {
            // With _totalStep 10, TotalStep 5, _currentStep 1 and progress 0.5, the bar shows 0.1
            // + 0.5 * 0.5 = 0.35.
            float unpackStep = (float)CmdUnpackProject.TotalStep / _totalStep;
            ProgressHolder.UpdateProgress(((float)_currentStep / _totalStep) + (unpackStep * progress), Singleton<LRS>.Instance["Studio", "StudioProcRestoringProject", "Restoring project"] + " ...");
        }

        /// <summary>
        /// Sets all files in the document path to ReadOnly if requested
        /// </summary>
        /// <param name="path">path to the file or path to the document</param>
        /// <param name="readOnly">if set to true, sets all files included in document to ReadOnly</param>
        public void SetDocumentReadOnly(string path, bool readOnly)
        {
            // A failure on one file is swallowed, so the remaining files are still processed.
            foreach (string file in FlexIOBase.GetFiles(FlexIOBase.GetParentPath(path), false))
            {
                try
                {
                    if (readOnly)
                    {
                        FlexIOBase.SetFileAttributes(file, FileAttributes.ReadOnly);
                    }
                    else
                    {
                        FlexIOBase.SetFileAttributes(file, FileAttributes.Normal);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
