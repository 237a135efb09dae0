/*
 * Exports a project's structured bill of materials to a file in the configured transfer directory,
 * with pre- and post-processing hooks that can stop the command. The constructor keeps the
 * project, a configuration and the hook object, and reads the structured BOM settings from the
 * EPIS configuration. Execute builds export data from the groups marked for output and passes it
 * to an exporter chosen by format. The two static methods prepare a configuration beforehand: the
 * first adds one group per harness and cable unit in each variant and copies report properties
 * onto it, then calls the second, which fills in each group's parts.
 */
namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Interfaces;
    using QUADATO.Harness.Common.IoC;
    using QUADATO.Harness.Common.LrsSystem;
    using Core;
    using Core.Commands;
    using Core.EPIS.Config;
    using System.Windows.Forms;
    using Core.Interfaces;
    using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
    using QUADATO.Harness.IO;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Report;
    using QUADATO.Harness.ProjectCore.Report.StructuredBOM;
    using QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using QUADATO.Harness.Common.Interfaces;

    /// <summary>
    /// Command to Export StructuredBom
    /// </summary>
    public class CmdExportStructuredBomCommon : BaseEpisCommand
    {
        /// <summary>
        /// StructuredBom project.
        /// </summary>
        private FlexProject _project;

        /// <summary>
        /// StructuredBom configuration.
        /// </summary>
        private StructuredBOMConfig _config;

        /// <summary>
        /// StructuredBom structure.
        /// </summary>
        private IHpDStructuredBom _structuredBom;

        private IHpd2PdmEpisActions _episActions;

        /// <summary>
        /// Format csv ANSI.
        /// </summary>
        private const string CSV_ANSI = "csvansi";

        /// <summary>
        /// Format csv.
        /// </summary>
        private const string CSV = "csv";

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdExportStructuredBomCommon" /> class.
        /// </summary>
        /// <param name="project">The FlexProject.</param>
        /// <param name="config">The configuration.</param>
        /// <param name="episActions">Custom actions</param>
        public CmdExportStructuredBomCommon(FlexProject project, StructuredBOMConfig config, IHpd2PdmEpisActions episActions)
        {
            _project = project;
            _config = config;
            // Stays null when the EPIS configuration is not an HpDConfig; Execute reads its Format
            // inside the try block.
            _structuredBom = (EpisInfo.Config as HpDConfig)?.StructuredBom;
            this._episActions = episActions;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            try
            {
                // A false result from the pre-process hook stops the command before any directory
                // or file is touched.
                if (!_episActions.BomHpd2PdmPreProcess())
                {
                    this.BreakCommand(Singleton<LRS>.Instance["Commands", Constants.PreActionStep], "PreBomHpdToPdm");
                    return;
                }

                var exportDir = EpisInfo.Config.Definition.TransferpathHpd2PdmBom;
                FlexIOBase.CreateDir(exportDir);

                // Write to file
                var unitsPath = FlexIOBase.BuildPath(exportDir, _project.Name);
                // The format is lowercased once and used both for the extension and for choosing
                // the exporter. For example, "CSVANSI" becomes "csvansi", which gets a "csv"
                // extension while the factory still receives "csvansi"; any other format, such as
                // "csv", is used as its own extension.
                var format = _structuredBom.Format.ToLower();
                var ext = format;
                if (format.Equals(CSV_ANSI))
                {
                    ext = CSV;
                }


                unitsPath = FlexIOBase.AddExtension(unitsPath, ext);

                // An existing export with the same project name is deleted first, so each run
                // writes a fresh file.
                if (FlexIOBase.FileExists(unitsPath))
                {
                    FlexIOBase.DeleteFile(unitsPath, true);
                }

                var sumUpPartsDepths = EpisInfo.Config.StructuredBom.Dialog.SumUpPlusSingleDt;

                var structuredBomData = new StructuredBomData
                {
                    ExternalMainName = _config.ExternalMainName,
                    Sources = new StructuredBOMGroupList()
                };
                // Only groups whose Output flag is set are exported; groups created by
                // InitializeStructuredBomConfig start with Output false.
                structuredBomData.Sources.AddRange(_config.GroupList.Where(p => p.Output));

                var structuredBomSettings = new StructuredBomSettings
                {
                    Properties = EpisInfo.StructuredBOMProperties,
                    WriteSingleDTs = sumUpPartsDepths,
                    Separator = EpisInfo.Config.StructuredBom.Separator,
                    AutomaticCableLengthMapping = _config.AutomaticCableLengthMapping
                };
            
                var exporter = ExporterFactory.CreateExporter(format, structuredBomData, structuredBomSettings);
                exporter.SaveExport(unitsPath);

                // The post-process hook runs only after the file has been saved, so a failure here
                // stops the command while the export file stays on disk.
                if (!_episActions.BomHpd2PdmPostProcess())
                {
                    this.BreakCommand(Singleton<LRS>.Instance["Commands", Constants.PostActionStep], "PostBomHpdToPdm");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by either hook, is logged and breaks the
                // command, so Finish is skipped.
                Log.WriteException(ex, true);
                Break();
                return;
            }

            this.Finish();
        }

        /// <summary>
        /// Customized cloning of command.
        /// </summary>
        /// <returns>
        /// Instance of cloned command.
        /// </returns>
        public override object Clone()
        {
            // The clone gets the same project, configuration and hook references, not copies; the
            // constructor reads the structured BOM settings again.
            return new CmdExportStructuredBomCommon(_project, _config, _episActions);
        }

        /// <summary>
        /// Initializes the structured BOM configuration.
        /// </summary>
        /// <param name="config">The configuration.</param>
        public static void InitializeStructuredBomConfig(StructuredBOMConfig config)
        {
            // The method is static and has no EpisInfo instance, so it gets the EPIS info from the
            // container.
            var episInfo = SimpleIoCContainer.GetInstance<IEPISInfo>();
            // True only when external group names, the group list and its enabled flag are all on
            // and the criterion is not used as the external name; each new group then gets an
            // empty external name instead of its source name.
            bool extGroupNameEmpty = episInfo.Config.StructuredBom.Dialog.ExternalGroupNamesEnabled && episInfo.Config.StructuredBom.Dialog.ListOfGroups 
                && episInfo.Config.StructuredBom.Dialog.ListOfGroupsEnabled && !episInfo.Config.StructuredBom.UseCriteronAsExtGroupName;

            // Creates the group for one harness or cable unit. A WHarness source becomes a
            // WireHarnesses group and any other source a CableUnits group. The source ID is stored
            // as Id so that report entries can later be matched through OrigID.
            void AddToGroup(IDrawingSourceInfo source)
            {
                var group = new StructuredBOMGroup
                {
                    Criterion = source is WHarness ? StructuredBOMCriterion.WireHarnesses : StructuredBOMCriterion.CableUnits,
                    CriterionValue = source.DrawingSourceName,
                    ExternalGroupName = extGroupNameEmpty ? "" : source.DrawingSourceName,
                    Output = false,
                    Id = source.DrawingSourceID,
                    Properties = new Dictionary<string, Core.Props.Property>(),
                    UserDefinedProperties = new Dictionary<string, Core.Props.Property>()
                };

                config.GroupList.Add(group);
            }

            // An exception in any variant raises the assertion and stops reading the remaining
            // variants; Initialize and part resolution still run on the groups added so far.
            try
            {
                // get all harnesses and cable units in project
                foreach (var variant in FlexProject.CurrentProject.GetVariants())
                {
                    // add harnesses
                    HarnessesReporter harnessesReporter = new HarnessesReporter();
                    // The reporter's source list is filled before CreateReport runs, one
                    // ReportSource per harness descriptor.
                    harnessesReporter.ReportSources = new List<ReportSource>();
                    foreach (var item in FlexProject.CurrentProject.GetHarnessesDescriptors(variant).Values)
                    {
                        var source = new ReportSource(item.HarnessID, item.HarnessName, DerivationSourceDataType.HarnessOrCableUnit, item.DesignerID, item.DesignerName, DerivationSourceDataType.HarnessOrCableUnit);
                        harnessesReporter.ReportSources.Add(source);
                        AddToGroup(item);
                    }

                    // add cable units
                    CableUnitsReporter cableUnitsReporter = new CableUnitsReporter();
                    cableUnitsReporter.ReportSources = new List<ReportSource>();
                    foreach (var item in FlexProject.CurrentProject.GetCableUnitsDescriptors(variant).Values)
                    {
                        var source = new ReportSource(item.CableUnitID, item.CableUnitName, DerivationSourceDataType.HarnessOrCableUnit, item.DesignerID, item.DesignerName, DerivationSourceDataType.HarnessOrCableUnit);
                        cableUnitsReporter.ReportSources.Add(source);
                        AddToGroup(item);
                    }

                    // Each reporter gets its own FlexReport, and their entries are joined into one
                    // list so that both harness and cable-unit groups can be found by ID.
                    var report2 = new FlexReport();
                    var report3 = new FlexReport();
                    var report = new BaseReportEntryList();
                    report.AddRange(harnessesReporter.CreateReport(report3));
                    report.AddRange(cableUnitsReporter.CreateReport(report2));

                    // Goes through the whole group list, including groups from earlier variants,
                    // and copies properties from the first report entry whose OrigID equals the
                    // group Id. A group with no matching entry keeps its empty dictionaries.
                    foreach (var group in config.GroupList)
                    {
                        var item = report.FirstOrDefault(p => p.OrigID == group.Id);
                        if (item != null)
                        {
                            group.Properties.AddRange(item.Properties);
                            group.UserDefinedProperties.AddRange(item.UserDefinedProperties);
                        }
                    }
                }
            }
            catch (Exception)
            {
                RedPillMod.Assert(false, "dev.owner", "Error while parsing cable units / wire harnesses");
            }

            // Runs after all groups and their properties have been collected and before parts are
            // resolved.
            config.Initialize();

            InitializeStructuredBomGroups(config, config.SumUpParts);
        }

        /// <summary>
        /// Initializes the structured bom groups by setting parts.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <param name="sumParts">Whether parts are summed up.</param>
        public static void InitializeStructuredBomGroups(StructuredBOMConfig config, bool sumParts)
        {
            var progressWithMessage = SimpleIoCContainer.GetInstance<IProgressWithMessage>();
            progressWithMessage.BeginProgress(Singleton<LRS>.Instance["Epis", "StructuredBOM.frmSettings", "StructuredBOM.frmSettings"]);
            // A float counter avoids integer division in the progress fraction. With four groups,
            // DoProgress receives 0, 0.25, 0.5 and 0.75. An empty list skips the loop, so there is
            // no division by zero.
            var i = 0f;
            foreach (var group in config.GroupList)
            {
                progressWithMessage.DoProgress(i++ / config.GroupList.Count, Singleton<LRS>.Instance["Commands", "route_prepare", "route_prepare"]);
                // Works on a clone with Output forced on, so the project query treats this single
                // group as selected without changing the stored group's Output flag.
                var clone = group.Clone();
                clone.Output = true;
                try
                {
                    var sources = FlexProject.CurrentProject.GetStructuredBOMSources(new StructuredBOMGroupList { clone }, sumParts);
                    // The parts of every source returned for the group are combined into one list.
                    group.Parts = sources.SelectMany(source => source.Parts).ToList();
                }
                catch (Exception e)
                {
                    // A failure for one group raises the assertion, leaves that group with no
                    // parts and moves on to the next group.
                    RedPillMod.Assert(false, "dev.owner", $"Failed to get structured BOM sources for group {group.CriterionValue} ({e.Message})");
                    group.Parts = new List<BaseReportEntry>();
                }
            }
            progressWithMessage.EndProgress();
        }
    }
}
