/*
 * Base for recordable EPIS commands. It owns a ProgressHolder created in the constructor, which
 * Break and Finish both end. It also offers helpers used by derived commands: unique file naming,
 * deleting or read-only marking of a project folder, saving the project, writing the transfer
 * metadata file, and reporting a failed step. A single abort request is kept per command and
 * breaks it when answered.
 */
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Actuator.Properties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.IO;
using static QUADATO.Harness.ProjectCore.FlexProject;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    public abstract class BaseEpisRecordableCommand : BaseRecordableCommand, IEpisBreakable
    {
        /// <summary>
        /// Shared with sub-commands and pre/post actions, so all of them report to one progress
        /// display.
        /// </summary>
        protected ProgressHolder ProgressHolder { get; }
        private AbortRequestImpl _reqAbort;
        public static IEPISInfo EpisInfo
        {
            get { return SimpleIoCContainer.GetInstance<IEPISInfo>(); }
        }
        protected string ZipPrjFilter = "*.hxzproj";

        protected BaseEpisRecordableCommand(bool hasProg = false)
        {
            ProgressHolder = new ProgressHolder(hasProg);
        }

        ~BaseEpisRecordableCommand() { }

        protected override DataRequest<AbortData> CreateAbortRequest()
        {
            // One abort request per command; answering it breaks the command.
            return _reqAbort ?? (_reqAbort = new AbortRequestImpl(this, Break));
        }

        /// <summary>
        /// Modifies the filename until it doesnt exist
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string CheckExistenceAndCreateName(string fileName)
        {
            // If "report.xml" and "report(1).xml" both exist, the loop returns "report(2).xml". If
            // the loop runs out, the original name is returned.
            if (!Core.IO.FlexIO.FileExists(fileName))
                return fileName;
            var parentPath = Core.IO.FlexIO.GetParentPath(fileName);

            var fileNameWithoutExt = Core.IO.FlexIO.GetFileNameWithoutExt(fileName);
            var ext = Core.IO.FlexIO.GetExtension(fileName);

            fileNameWithoutExt = Core.IO.FlexIO.BuildPath(parentPath, fileNameWithoutExt);
            for (ulong i = 1; i < long.MaxValue; i++)
            {
                var newName = string.Format("{0}({1})", fileNameWithoutExt, i);
                newName = Core.IO.FlexIO.AddExtension(newName, ext);
                if (!Core.IO.FlexIO.FileExists(newName))
                    return newName;
            }

            return fileName;
        }

        public bool DeleteProject(string projectFolder)
        {
            try
            {
                Core.IO.FlexIO.DeleteDir(projectFolder);
                return true;
            }
            catch (Exception e)
            {
                Log.WriteException(e);
                Log.WriteVerbose("EPIS: Delete project failed");
                return false;
            }
        }

        /// <summary>
        /// When the config says to remove projects, the folder is deleted. Otherwise its files are
        /// marked read-only, and any failure is logged and reported as false.
        /// </summary>
        public bool DeleteMakeReadonlyProject(string projectFolder)
        {
            if (EpisInfo.Config.Definition.RemoveProjectFromHpd)
                return DeleteProject(projectFolder);
            try
            {
                var files = FlexIO.GetFiles(projectFolder, false, "*.*");
                files.ForEach(file => FlexIO.SetFileAttributes(file, System.IO.FileAttributes.ReadOnly));
            }
            catch (Exception e)
            {
                Log.WriteMessageWithException("EPIS CheckIn - Make Readonly failed", e);
                return false;
            }
            return true;
        }

        #region Command functions

        /// <summary>
        /// Not updateable
        /// </summary>
        public override string UndoName { get => string.Empty; set { } }
        /// <summary>
        /// Not updateable
        /// </summary>
        public override string UndoDescription { get => string.Empty; set { } }

        public override void Awake()
        {
        }

        public override void Suspend()
        {
        }

        /// <summary>
        /// Progress is ended after the base break, so aborts and failures both close the progress
        /// display.
        /// </summary>
        public override void Break()
        {
            base.Break();
            ProgressHolder.EndProgress();
        }

        /// <summary>
        /// Progress is ended before the base finish.
        /// </summary>
        public override void Finish()
        {
            ProgressHolder.EndProgress();
            base.Finish();
        }

        /// <summary>
        /// Returns the argument unchanged; no state is copied into the clone.
        /// </summary>
        protected override BaseRecordableCommand FillClone(BaseRecordableCommand brc)
        {
            return brc;
        }
        #endregion

        protected void BeginProgress()
        {
            ProgressHolder.BeginProgress(Singleton<LRS>.Instance["Commands", "CommandActions", "Command actions"], false);
        }

        /// <summary>
        /// A null key becomes empty, and an empty message falls back to the key. The whole step
        /// tuple is used for the localized text. File IO errors also show the exception message,
        /// and every case is logged under the key.
        /// </summary>
        protected void Resolve(Exception e, (string lrsKey, string errorMsg) episExportStep)
        {
            if (episExportStep.lrsKey == null)
                episExportStep.lrsKey = string.Empty;

            if (string.IsNullOrEmpty(episExportStep.errorMsg))
                episExportStep.errorMsg = episExportStep.lrsKey;

            if (e is IO.IOExceptions.FileIOException)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, Singleton<LRS>.Instance["Commands", Constants.ActionCompletedWithErrors] +
                    Environment.NewLine + Singleton<LRS>.Instance["Epis", episExportStep] +
                    Environment.NewLine + e.Message);
            }
            else
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.ERROR, Singleton<LRS>.Instance["Commands", Constants.ActionCompletedWithErrors] +
                    Environment.NewLine + Singleton<LRS>.Instance["Epis", episExportStep]);
            }

            Log.WriteMessageWithException(episExportStep.lrsKey, e);
        }

        protected bool CreateMetadataFile()
        {
            // The file is named after the zipped project name plus ".xml", inside the configured
            // transfer folder.
            string path = Core.IO.FlexIO.CombinePath(new string[] { EpisInfo.Config.Definition.TransferpathHpd2PdmProjects, CurrentProject.NameZipPrj + ".xml" });
            Dictionary<(string PropertyName, string PropertyType), string> propertyDictionary = new Dictionary<(string PropertyName, string PropertyType), string>();
            // The first entry for each (name, type) pair wins, and later duplicates are ignored,
            // so Add never throws on a repeated key.
            EpisInfo.Config.Metadata.ForEach(metadata =>
            {
                if (!propertyDictionary.ContainsKey((metadata.PropertyName, metadata.PropertyType)))
                    propertyDictionary.Add((metadata.PropertyName, metadata.PropertyType), metadata.UserPropertyName);
            });
            CommandBase cmdProjectExportPropsToMetafile =
                new Actuator.Commands
                .Project
                .CmdProjectsExportPropertiesToMetafile(path,
                                                       propertyDictionary);

            cmdProjectExportPropsToMetafile.Execute();
            // Success means the export sub-command finished.
            return cmdProjectExportPropsToMetafile.IsFinished;
        }

        /// <summary>
        /// Calls commmand CmdSaveProject. Returns true if successfully, false when error.
        /// </summary>
        /// <returns></returns>
        protected bool SaveProject()
        {
            // Returns false only when there is no project or the save was canceled.
            if (CurrentProject == null)
                return false;
            var cmdSaveProject = new Actuator.Commands.Project.CmdSaveProject();
            cmdSaveProject.Execute();
            if (cmdSaveProject.IsCanceled)
                return false;
            return true;
        }
    }
}
