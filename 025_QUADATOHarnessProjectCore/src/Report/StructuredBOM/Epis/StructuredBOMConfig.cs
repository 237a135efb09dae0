/*
 * Holds the settings for exporting a structured bill of materials and moves them between three
 * places: the dialog defaults in the EPIS configuration, an EIS_Str_BOM.xml file, and the group
 * list the caller fills. Initialize takes the configuration defaults first and then overlays the
 * project's EIS file, so file values win where both exist. LoadFromEisFile and SaveToEisFile both
 * go through the EisFile object of the IEPISInfo taken from the IoC container. They copy the flat
 * settings first and then each group's name and output flag. Validate, DisplayDialog and
 * ApplyFiltering work on the group list afterwards, and Clone and Restore let a caller snapshot
 * and roll back the editable settings.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.EPIS;
using QUADATO.Harness.Core.EPIS.Config;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.IO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis
{
    public class StructuredBOMConfig : Input, ICloneable
    {
        /// <summary>
        /// Name of the per-project file read by InitFromProject, where it is joined to the project
        /// path; the load and save methods take their own full path instead.
        /// </summary>
        public static readonly string EISFileName = "EIS_Str_BOM.xml";

        /// <summary>
        /// Resolved once in the constructor. A load fills its EisFile before the properties are
        /// read back from it, and a save refills that same object before writing it out.
        /// </summary>
        private IEPISInfo _episInfo;

        /// <summary>
        /// Searched by exact, case-sensitive PropertyName, and only when the shared properties have
        /// no entry for the configured external main name.
        /// </summary>
        private List<Property> _projectCustomProps;

        /// <summary>
        /// Looked up by the lower-cased property name, so a key is found only if it is stored in
        /// lower case.
        /// </summary>
        private Dictionary<string, string> _projectSharedProps;

        protected string _projectPath;

        /// <summary>
        /// Set by the constructor, then replaced by the project name in any EIS file that loads
        /// successfully.
        /// </summary>
        public string ProjectName { get; private set; }

        public StructuredBOMCriterion Criterion { get; set; }

        public bool SumUpParts { get; set; }

        public bool SendAllGroups { get; set; }

        /// <summary>
        /// Only taken from the EPIS configuration; loading or saving an EIS file never touches it.
        /// </summary>
        public bool SendAllGroupsEnabled { get; set; }

        public string ExternalMainName { get; set; }

        /// <summary>
        /// Case-insensitive fragment that ApplyFiltering matches against each group's
        /// CriterionValue; null or empty turns that filtering off. Only an EIS file load sets it.
        /// </summary>
        public string CriterionFilter { get; set; }

        public StructuredBOMGroupList GroupList { get; set; }

        /// <summary>
        /// Starts as true, so DisplayDialog asks for the dialog until a loaded EIS file or a caller
        /// turns it off.
        /// </summary>
        public bool ShowDialog { get; set; } = true;


        /// <summary>
        /// Checked before ShowDialog in DisplayDialog; it is neither read from nor written to the
        /// EIS file.
        /// </summary>
        public bool ForceShowDialog { get; set; }

        public bool AutomaticCableLengthMapping { get; set; }

        /// <summary>
        /// This flag and the Visible flag below come only from the EPIS configuration, while
        /// AutomaticCableLengthMapping itself is also loaded from and saved to the EIS file.
        /// </summary>
        public bool AutomaticCableLengthMappingEnabled { get; set; }

        public bool AutomaticCableLengthMappingVisible { get; set; }

        /// <summary>
        /// Comes from the configuration and is replaced by the EIS file only when that file marks
        /// it as specified.
        /// </summary>
        public bool ListOfGroups { get; set; }

        /// <summary>
        /// Replaces the static PartValidator on StructuredBOMGroup, so the most recently
        /// constructed config decides how every group's parts are validated, using the EPIS
        /// configuration current at that moment. No settings are loaded here; Initialize does that.
        /// </summary>
        public StructuredBOMConfig(string projectName, string projectPath, List<Property> projectCustomProps, Dictionary<string, string> sharedProperties)
        {
            GroupList = new StructuredBOMGroupList();
            ProjectName = projectName;
            StructuredBOMGroup.PartValidator = new StructuredBOMPartValidator();
            _episInfo = SimpleIoCContainer.GetInstance<IEPISInfo>(null);
            _projectPath = projectPath;
            _projectCustomProps = projectCustomProps;
            _projectSharedProps = sharedProperties;
        }

        /// <summary>
        /// Returns true when the dialog is forced or requested; otherwise only when Validate fails.
        /// So a config with ShowDialog false but with no output group still opens the dialog.
        /// </summary>
        public bool DisplayDialog()
        {
            if (ForceShowDialog)
            {
                return true;
            }

            if (ShowDialog)
            {
                return true;
            }

            return !Validate();
        }

        public void Initialize()
        {
            // The configuration defaults must come first, because InitFromProject then overwrites
            // every setting the EIS file carries. A missing file leaves the defaults in place.
            InitFromHpdConfig();
            InitFromProject();
        }

        /// <summary>
        /// Valid only if ExternalMainName is non-null, at least one group is marked for output, and
        /// every output group passes its own Validate. Groups not marked for output are never
        /// checked. An empty group list fails the second check, because All is true on an empty
        /// sequence.
        /// </summary>
        public bool Validate()
        {
            if (ExternalMainName == null)
            {
                return false;
            }

            if (GroupList.All((StructuredBOMGroup fg) => !fg.Output))
            {
                return false;
            }

            if (GroupList.Any((StructuredBOMGroup fg) => fg.Output && !fg.Validate()))
            {
                return false;
            }

            return true;
        }

        private void InitFromHpdConfig()
        {
            // Parse falls back to CableUnits when the configured text is not an exact enum name.
            Criterion = _episInfo.Config.StructuredBom.Dialog.QuadatoCriterion.Parse();
            // The configured value is a property name, not the external main name itself; it is
            // resolved against the project's properties.
            ExternalMainName = ResolveExternalMainNameFromProjectProperties(_episInfo.Config.StructuredBom.Dialog.ExternalMainName);
            SumUpParts = _episInfo.Config.StructuredBom.Dialog.SumUpParts;
            SendAllGroups = _episInfo.Config.StructuredBom.Dialog.SendAllGroups;
            ListOfGroups = _episInfo.Config.StructuredBom.Dialog.ListOfGroups;
            SendAllGroupsEnabled = _episInfo.Config.StructuredBom.Dialog.SendAllGroupsEnabled;
            AutomaticCableLengthMapping = _episInfo.Config.StructuredBom.Dialog.AutomaticCableLengthMapping;
            AutomaticCableLengthMappingEnabled = _episInfo.Config.StructuredBom.Dialog.AutomaticCableLengthMappingEnabled;
            AutomaticCableLengthMappingVisible = _episInfo.Config.StructuredBom.Dialog.AutomaticCableLengthMappingVisible;
        }

        /// <summary>
        /// Shared properties are tried first under the lower-cased name, then custom properties by
        /// exact name. Example: for 'CustomerName', a shared key 'customername' wins; without it,
        /// the first custom property named exactly 'CustomerName' supplies its value string. Null
        /// or empty input, or no match at all, gives an empty string rather than null.
        /// </summary>
        private string ResolveExternalMainNameFromProjectProperties(string property)
        {
            if (string.IsNullOrEmpty(property))
            {
                return string.Empty;
            }

            if (_projectSharedProps.TryGetValue(property.ToLower(), out var value))
            {
                return value;
            }

            return _projectCustomProps.FirstOrDefault((Property prop) => prop.PropertyName == property)?.ValueString() ?? string.Empty;
        }

        private void InitFromProject()
        {
            // Reads the project copy of the EIS file in its version-dependent form, without
            // forcing group names.
            string path = FlexIOBase.BuildPath(_projectPath, EISFileName);
            LoadFromEisFile(path, forceGroupNames: false, versionIndependent: false);
        }

        /// <summary>
        /// Applies the file to this config's own GroupList.
        /// </summary>
        public bool LoadFromEisFile(string path, bool forceGroupNames, bool versionIndependent)
        {
            return LoadFromEisFile(path, GroupList, forceGroupNames, versionIndependent);
        }

        /// <summary>
        /// Returns false without changing any setting when the file does not exist; with
        /// forceGroupNames it also raises an assertion. On success the flat settings are replaced
        /// from the file, and each group listed in the file updates its one matching group in
        /// groupList.
        /// </summary>
        public bool LoadFromEisFile(string path, List<StructuredBOMGroup> groupList, bool forceGroupNames, bool versionIndependent)
        {
            if (!FlexIOBase.FileExists(path))
            {
                if (forceGroupNames)
                {
                    RedPillMod.Assert(false, "john.doe", path + " file not found");
                }

                return false;
            }

            try
            {
                // Any exception while loading or copying below is caught and gives false; settings
                // copied before the exception keep their new values.
                _episInfo.EisFile.LoadConfig(path, versionIndependent);
                Criterion = _episInfo.EisFile.QuadatoCriterion.Parse();
                SumUpParts = _episInfo.EisFile.SumUpParts;
                SendAllGroups = _episInfo.EisFile.SendAllGroups;
                CriterionFilter = _episInfo.EisFile.CriterionFilter;
                ShowDialog = _episInfo.EisFile.ShowDialog;
                ProjectName = _episInfo.EisFile.ProjectName;
                ExternalMainName = _episInfo.EisFile.ExternalMainName;
                AutomaticCableLengthMapping = _episInfo.EisFile.AutomaticCableLengthMapping;
                if (_episInfo.EisFile.ListOfGroupsSpecified)
                {
                    ListOfGroups = _episInfo.EisFile.ListOfGroups;
                }

                foreach (IStructuredBomViewGroup eisGroup in _episInfo.EisFile.Groups)
                {
                    // Groups are matched by CriterionValue against the file entry's Criterion
                    // text. With zero matches, or with duplicates such as two groups valued '5P0',
                    // nothing is updated; groups absent from the file are left untouched too.
                    List<StructuredBOMGroup> list = groupList.Where((StructuredBOMGroup group) => group.CriterionValue == eisGroup.Criterion).ToList();
                    if (list.Count() != 1)
                    {
                        continue;
                    }

                    foreach (StructuredBOMGroup item in list)
                    {
                        // Name precedence: forced names come from the file; otherwise the
                        // configuration can make the name the criterion value or the external main
                        // name, and only when neither option is set does the file's name apply.
                        // The Output flag is copied from the file in every case.
                        if (forceGroupNames)
                        {
                            item.ExternalGroupName = eisGroup.ExternalGroupName;
                        }
                        else if (_episInfo.Config.StructuredBom.UseCriteronAsExtGroupName)
                        {
                            item.ExternalGroupName = item.CriterionValue;
                        }
                        else if (_episInfo.Config.StructuredBom.Dialog.UseExternalMainNameAsExtGroupName)
                        {
                            item.ExternalGroupName = ExternalMainName;
                        }
                        else
                        {
                            item.ExternalGroupName = eisGroup.ExternalGroupName;
                        }

                        item.Output = eisGroup.Output;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                RedPillMod.Assert(false, "jane.roe", "Failed to load EIS_Str_BOM.xml from " + path);
                return false;
            }
        }

        /// <summary>
        /// Deletes any existing file first, refills EisFile with the flat settings and one view
        /// group per given group, then writes it. Only the given groups are written, so a filtered
        /// call drops the others from the file. Any exception gives false, and by then the old file
        /// may already be deleted.
        /// </summary>
        public bool SaveToEisFile(string path, IEnumerable<StructuredBOMGroup> hpdGroups, bool versionIndependent)
        {
            try
            {
                if (FlexIOBase.FileExists(path))
                {
                    FlexIOBase.DeleteFile(path, true);
                }

                _episInfo.EisFile.Initialize();
                // A null ProjectName is stored as empty; the other values are written as they are.
                _episInfo.EisFile.ProjectName = ProjectName ?? string.Empty;
                _episInfo.EisFile.QuadatoCriterion = Criterion.ToString();
                _episInfo.EisFile.SumUpParts = SumUpParts;
                _episInfo.EisFile.CriterionFilter = CriterionFilter;
                _episInfo.EisFile.ShowDialog = ShowDialog;
                _episInfo.EisFile.SendAllGroups = SendAllGroups;
                _episInfo.EisFile.ExternalMainName = ExternalMainName;
                _episInfo.EisFile.ListOfGroups = ListOfGroups;
                _episInfo.EisFile.AutomaticCableLengthMapping = AutomaticCableLengthMapping;
                List<IStructuredBomViewGroup> viewGroups = new List<IStructuredBomViewGroup>();
                foreach (StructuredBOMGroup hpdGroup in hpdGroups)
                {
                    IStructuredBomViewGroup structuredBomViewGroup = new StructuredBomViewGroup(_episInfo as EPISInfo);
                    structuredBomViewGroup.Criterion = hpdGroup.CriterionValue;
                    structuredBomViewGroup.ExternalGroupName = hpdGroup.ExternalGroupName;
                    structuredBomViewGroup.Output = hpdGroup.Output;
                    viewGroups.Add(structuredBomViewGroup);
                    // Only the version-independent form carries per-group property mappings, one
                    // for each group user-required property the group can supply a value for. A
                    // property whose value is null is left out.
                    if (versionIndependent)
                    {
                        List<IQuadatoToUserPropertyMapping> propertyMappings = new List<IQuadatoToUserPropertyMapping>();
                        foreach (IEpisBOMProperty groupUserRequiredProperty in _episInfo.StructuredBOMProperties.GroupUserRequiredProperties)
                        {
                            string episPropertyValue = hpdGroup.GetEpisPropertyValue(groupUserRequiredProperty);
                            if (episPropertyValue != null)
                            {
                                // Mandatory stays Mandatory; every other property type is written
                                // as Common.
                                EpisBOMPropertyType propertyType = ((groupUserRequiredProperty.PropertyTypeParsed == EpisBOMPropertyType.Mandatory) ? EpisBOMPropertyType.Mandatory : EpisBOMPropertyType.Common);
                                QuadatoToUserPropertyMapping propertyMapping = new QuadatoToUserPropertyMapping(_episInfo as EPISInfo)
                                {
                                    UserPropertyName = groupUserRequiredProperty.UserPropertyName,
                                    QuadatoPropertyValue = episPropertyValue,
                                    QuadatoPropertyDescriptor = groupUserRequiredProperty.QuadatoPropertyDescriptor,
                                    PropertyType = propertyType
                                };
                                propertyMappings.Add(propertyMapping);
                            }
                        }

                        structuredBomViewGroup.Properties = propertyMappings;
                    }
                }

                _episInfo.EisFile.Groups = viewGroups;
                _episInfo.EisFile.SaveConfig(path, versionIndependent);
            }
            catch (Exception)
            {
                RedPillMod.Assert(false, "john.doe", "Failed to save EIS_Str_BOM.xml to " + path);
                return false;
            }

            return true;
        }

        public bool SaveToEisFile(string path, bool versionIndependent)
        {
            // Unless the configuration stores all external group names, only groups of the current
            // criterion are written, and criterion All lets every group pass. Example: with
            // Criterion WireHarnesses, WireHarnesses groups are kept and CableUnits groups are
            // dropped.
            IEnumerable<StructuredBOMGroup> arg = ((!_episInfo.Config.StructuredBom.StoreAllExternalGroupnames) ? GroupList.Where((StructuredBOMGroup group) => Criterion == StructuredBOMCriterion.All || Criterion == group.Criterion) : GroupList);
            return SaveToEisFile(path, arg, versionIndependent);
        }

        /// <summary>
        /// Only ever clears Output and never sets it. A group already excluded stays excluded, and
        /// a second call changes nothing more.
        /// </summary>
        public void ApplyFiltering()
        {
            if (Criterion != StructuredBOMCriterion.All)
            {
                // With a single criterion chosen, groups of any other criterion are switched off.
                GroupList.Where((StructuredBOMGroup g) => g.Criterion != Criterion).ForEach(delegate (StructuredBOMGroup g)
                {
                    g.Output = false;
                });
            }

            if (!string.IsNullOrEmpty(CriterionFilter))
            {
                // Case-insensitive substring test; a group with a null CriterionValue counts as a
                // non-match and is switched off. Example: filter '5p' keeps '5P0' and switches off
                // '7K1'.
                GroupList.Where((StructuredBOMGroup g) => !(g.CriterionValue?.ToLowerInvariant().Contains(CriterionFilter.ToLowerInvariant()) ?? false)).ForEach(delegate (StructuredBOMGroup g)
                {
                    g.Output = false;
                });
            }
        }

        /// <summary>
        /// The new group list is a separate list holding the same group objects. Changing a group's
        /// Output or name through the clone also changes it here, while adding or removing groups
        /// does not. The constructor call also installs a new static PartValidator.
        /// </summary>
        public object Clone()
        {
            return new StructuredBOMConfig(ProjectName, _projectPath, _projectCustomProps, _projectSharedProps)
            {
                ProjectName = ProjectName,
                Criterion = Criterion,
                SumUpParts = SumUpParts,
                SendAllGroups = SendAllGroups,
                ExternalMainName = ExternalMainName,
                ShowDialog = ShowDialog,
                ForceShowDialog = ForceShowDialog,
                GroupList = new StructuredBOMGroupList(GroupList),
                ListOfGroups = ListOfGroups,
                AutomaticCableLengthMapping = AutomaticCableLengthMapping,
                AutomaticCableLengthMappingEnabled = AutomaticCableLengthMappingEnabled,
                AutomaticCableLengthMappingVisible = AutomaticCableLengthMappingVisible
            };
        }

        /// <summary>
        /// Copies the same settings Clone copies and takes a fresh list over the other config's
        /// group objects; the project path and the property sources stay as they are.
        /// </summary>
        public void Restore(StructuredBOMConfig config)
        {
            ProjectName = config.ProjectName;
            Criterion = config.Criterion;
            SumUpParts = config.SumUpParts;
            SendAllGroups = config.SendAllGroups;
            ExternalMainName = config.ExternalMainName;
            ShowDialog = config.ShowDialog;
            ForceShowDialog = config.ForceShowDialog;
            GroupList = new StructuredBOMGroupList(config.GroupList);
            ListOfGroups = config.ListOfGroups;
            AutomaticCableLengthMapping = config.AutomaticCableLengthMapping;
            AutomaticCableLengthMappingEnabled = config.AutomaticCableLengthMappingEnabled;
            AutomaticCableLengthMappingVisible = config.AutomaticCableLengthMappingVisible;
        }
    }
}
