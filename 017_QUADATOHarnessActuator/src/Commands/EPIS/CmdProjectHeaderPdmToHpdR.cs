/*
 * Updates the open project's header properties from a PDM metadata file and then saves the
 * project. The single data request runs Process, which builds the property mapping from
 * configuration, runs the pre hook, imports the properties, saves, and finally runs the post hook.
 * A missing metadata file, a failed hook or an unfinished import each break the command.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Utils;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    [CommandRecord("episProjectHeaderPDMtoHPD")]
    public class CmdProjectHeaderPdmToHpdR : BaseEpisRecordableCommand
    {
        private readonly string _metadataFile;
        private readonly IPdm2HpdEpisActions _episActions;

        /// <summary>
        /// Always constructed with progress enabled; its three steps cover the pre hook, the import
        /// and the post hook.
        /// </summary>
        public CmdProjectHeaderPdmToHpdR(string metadataFile)
            : base(true)
        {
            _metadataFile = metadataFile;
            _episActions = new Pdm2HpDEpisActions(ProgressHolder);
            ProgressHolder.TotalSteps = 3;
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new DataRequests.EmptyRequest(this, Process);
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdProjectHeaderPdmToHpdR(_metadataFile);
        }

        private void Process()
        {
            // A missing metadata file breaks the command quietly, before any progress is shown.
            if (!File.Exists(_metadataFile))
            {
                Break();
                return;
            }

            var dictionary = new EpisProjectPropertyMappingDict();
            // The first configuration entry for each PropertyName wins; later duplicates are
            // skipped, and each type is preset to Unknown before parsing.
            EpisInfo.Config.Metadata.ForEach(metadata => {
                if (!dictionary.ContainsKey(metadata.PropertyName))
                {
                    var episBOMPropertyType = QUADATO.Harness.Common.Interfaces.EpisBOMPropertyType.Unknown;
                    Enum<QUADATO.Harness.Common.Interfaces.EpisBOMPropertyType>.TryParse(metadata.PropertyType, ref episBOMPropertyType);
                    dictionary.Add(metadata.PropertyName, new EpisProjectProperty(metadata.UserPropertyName, episBOMPropertyType));
                }
            });
            BeginProgress();
            if (!_episActions.ProjectHeaderPdm2HpdPreProcess())
            {
                this.BreakCommand(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Commands", Constants.PreActionStep], "PreProjectPdm2Hpd");
                return;
            }
            ProgressHolder.UpdateProgress(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Epis", Constants.UpdateProjectHeaderStep] + " ...");
            var importEmptyProperties = EpisInfo.Config.Definition.ImportEmptyProperties;
            var command = (CommandBase)new CmdImportProjectPropertiesFromMetafile(_metadataFile, dictionary, importEmptyProperties, EpisInfo.Config.Definition.BackupFiles);
            command.Execute();
            // An import that did not finish breaks the command under the post-action label, and
            // nothing is saved.
            if (!command.IsFinished)
            {
                this.BreakCommand(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Commands", Constants.PostActionStep], "PostProjectPdm2Hpd");
                return;
            }

            // Saving comes before the post hook.
            new CmdSaveProject().Execute();

            // A failed post action breaks the command; the project stays saved.
            if (!_episActions.ProjectHeaderPdm2HpdPostProcess())
            {
                this.BreakCommand(Singleton<QUADATO.Harness.Common.LrsSystem.LRS>.Instance["Commands", Constants.PostActionStep], "PostProjectPdm2Hpd");
                return;
            }

            Finish();
        }
    }
}
