/*
 * Holds the structured bill-of-materials settings and moves them between the application
 * configuration, the EIS_Str_BOM.xml file in the project folder, and the dialog. The settings are
 * the selection criterion, part summing, group sending, filter text, dialog visibility, and
 * per-group external names and output flags. Initialize first fills values from the configuration
 * and then overlays them with the project file. LoadFromEisFile and SaveToEisFile read and write
 * that file under a prefixed namespace, or under no namespace when VersionIndependent is set.
 * DisplayDialog decides whether the user must confirm the settings, and a companion extension
 * class turns criterion names into enum values and localized labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.IO;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using System.Xml;

namespace QUADATO.Harness.Core.EPIS.StructuredBOM
{
    [Serializable]
    [SerializedClass(XMLId)]
    [XmlRoot(XMLId)]
    public class StructuredBOMConfig : Input, ICloneable
    {
        /// <summary>
        /// Name under which the class is registered for both the harness serializer and
        /// XmlSerializer.
        /// </summary>
        public const string XMLId = "structuredBomConfig";
        public const string NameSpaceDesignation = "v9";
        /// <summary>
        /// Base of the namespace URI; a version designation is appended, so a v8 file uses this
        /// text followed by v8.
        /// </summary>
        public const string NameSpaceValueWithoutDesignation = "Quadato ERP-PDM Integration Suite.";

        /// <summary>
        /// Element and attribute names of the EIS file: Dialog is the root element, group elements
        /// sit under Groups, and each group carries Criterion, ExternalGroupName and Output as
        /// attributes.
        /// </summary>
        public const string RootNode = "Dialog";
        public const string QuadatoCriterionNode = "QuadatoCriterion";
        public const string SumUpPartsNode = "SumUpParts";
        public const string SendAllGroupsNode = "SendAllGroups";
        public const string ExternalMainNameNode = "ExternalMainName";
        public const string CriterionFilterNode = "CriterionFilter";
        public const string ShowDialogNode = "ShowDialog";
        public const string GroupsNode = "Groups";
        public const string GroupNode = "group";
        public const string GroupNodeCriterion = "Criterion";
        public const string GroupNodeExternalGroupName = "ExternalGroupName";
        public const string GroupNodeOutput = "Output";

        public static readonly string EISFileName = "EIS_Str_BOM.xml";
        /// <summary>
        /// Designations accepted when reading; GetNameSpace tries them in this order, so a root
        /// prefixed with v9 is recognized before v8 is tried.
        /// </summary>
        public readonly string[] SupportedNameSpaceDesignations = {"v9", "v8"};
        /// <summary>
        /// For example "Quadato ERP-PDM Integration Suite." plus "v9" gives "Quadato ERP-PDM
        /// Integration Suite.v9".
        /// </summary>
        public readonly string NameSpaceValue = $"Quadato ERP-PDM Integration Suite.{NameSpaceDesignation}";
        
        /// <summary>
        /// Supplies the configuration sections read by InitFromHpdConfig, LoadFromEisFile and
        /// SaveToEisFile; it is resolved from the IoC container in the constructor.
        /// </summary>
        private IEPISInfo _episInfo;
        private List<Property> _projectCustomProps;
        /// <summary>
        /// Shared project properties, looked up with a lowercased key when the external main name
        /// is resolved.
        /// </summary>
        private Dictionary<string,string> _projectSharedProps;

        /// <summary>
        /// Folder in which InitFromProject looks for the EIS file; it is serialized as projPath,
        /// whereas ProjectName is not serialized.
        /// </summary>
        [SerializedAttribute("projPath")]
        protected string _projectPath;

        public string ProjectName { get; private set; } 
        [SerializedAttribute("criterion")]
        public StructuredBOMCriterion Criterion { get; set; }
        [SerializedAttribute("sumUpParts")]
        public bool SumUpParts { get; set; } = false;
        [SerializedAttribute("sendAllGroups")]
        public bool SendAllGroups { get; set; } = false;
        [SerializedAttribute("externalMainName")]
        public string ExternalMainName { get; set; }
        [SerializedAttribute("criterionFilter")]
        public string CriterionFilter { get; set; }
        [SerializedAttribute("showDialog")]
        public bool ShowDialog { get; set; } = true;
        [SerializedAttribute("groups")]
        public StructuredBOMGroupList GroupList { get; set; }
        // flag to force dialog
        public bool ForceShowDialog { get; set; } = false;

        /// <summary>
        /// When true, the EIS file is read and written with unprefixed elements and no namespace,
        /// so element names carry no v9 or v8 prefix.
        /// </summary>
        public bool VersionIndependent { get; set; } = false;

        /// <summary>
        /// Starts with an empty group list. The part validator assigned here is static, so every
        /// construction, Clone included, replaces the validator used by all StructuredBOMGroup
        /// instances.
        /// </summary>
        public StructuredBOMConfig(string projectName, string projectPath, List<Property> projectCustomProps,
            Dictionary<String, String> sharedProperties)
        {
            GroupList = new StructuredBOMGroupList();
            ProjectName = projectName;
            StructuredBOMGroup.PartValidator = new StructuredBOMPartValidator();
            _episInfo = SimpleIoCContainer.GetInstance<IEPISInfo>();
            _projectPath = projectPath;
            _projectCustomProps = projectCustomProps;
            _projectSharedProps = sharedProperties;
        }

        /// <summary>
        /// The dialog is needed when it is requested or when the settings are incomplete.
        /// Incomplete means no external main name, no group marked for output, or an output group
        /// that fails validation. An empty group list also shows the dialog, because All is true on
        /// an empty sequence. False comes back only when all four checks pass.
        /// </summary>
        public bool DisplayDialog()
        {
            if (ShowDialog || ForceShowDialog)
                return true;
            if (string.IsNullOrWhiteSpace(ExternalMainName))
                return true;
            if (GroupList.All(fg => !fg.Output))
                return true;
            if (GroupList.Any(fg => fg.Output && !fg.Validate()))
                return true;
            return false;
        }
        
        /// <summary>
        /// Order matters. The configuration must set ExternalMainName before the project file is
        /// read, because LoadFromEisFile may copy that name into each group. Values found in the
        /// file then override the configured criterion and part summing.
        /// </summary>
        public void Initialize()
        {
            InitFromHpdConfig();
            InitFromProject();
        }

        private void InitFromHpdConfig()
        {
            Criterion = _episInfo.Config.StructuredBom.Dialog.QuadatoCriterion.Parse();
            ExternalMainName = ResolveExternalMainNameFromProjectProperties(
                _episInfo.Config.StructuredBom.Dialog.ExternalMainName);
            SumUpParts = _episInfo.Config.StructuredBom.Dialog.SumUpParts;
        }

        /// <summary>
        /// A null or empty property name gives an empty string. Shared properties are tried first
        /// by lowercased name. Otherwise the first custom property whose name matches exactly
        /// supplies its value text, and an unmatched name yields an empty string.
        /// </summary>
        private string ResolveExternalMainNameFromProjectProperties(string property)
        {
            if (string.IsNullOrEmpty(property))
                return string.Empty;
            string value;
            if (_projectSharedProps.TryGetValue(property.ToLower(), out value))
                return value;
            
            return _projectCustomProps.FirstOrDefault(prop => prop.PropertyName == property)?.ValueString() ?? string.Empty;
        }

        private void InitFromProject()
        {
            var path = FlexIOBase.BuildPath(_projectPath, EISFileName);
            // A missing file raises no assert here, because forceGroupNames is false, and the
            // values from the configuration stay in place.
            LoadFromEisFile(path, false);
        }

        /// <summary>
        /// Returns false when the file is missing or cannot be read or parsed. A missing file
        /// raises an assert only when forceGroupNames is set, while a failure during parsing always
        /// does. Each setting is taken only when exactly one matching element exists; otherwise the
        /// current value is kept.
        /// </summary>
        public bool LoadFromEisFile(string path, bool forceGroupNames)
        {
            if (!FlexIOBase.FileExists(path))
            {
                if (forceGroupNames)
                {
                    RedPillMod.Assert(false, "dev.owner",
                        path + " file not found", true, false, false);
                }

                return false;
            }

            var backupXmlDoc = new XmlDocument();

            try
            {
                backupXmlDoc.LoadXml(FlexIOBase.ReadTextFile(path));

                string nameSpaceDesignation;
                string nameSpaceValue;
                // Finds which designation the root element uses, so a file written with v8 is
                // queried under the v8 namespace URI.
                GetNameSpace(backupXmlDoc, out nameSpaceDesignation, out nameSpaceValue);

                XmlNamespaceManager nsmgr = new XmlNamespaceManager(backupXmlDoc.NameTable);
                // Builds paths such as v9:Dialog/v9:QuadatoCriterion. In version-independent mode
                // the path is Dialog/QuadatoCriterion, which matches only elements without a
                // namespace.
                string prefix = (VersionIndependent ? string.Empty : nameSpaceDesignation + ":");
                if (!VersionIndependent)
                {
                    nsmgr.AddNamespace(nameSpaceDesignation, nameSpaceValue);
                }

                var nodeList = backupXmlDoc.SelectNodes(prefix + $"{RootNode}/" + prefix + $"{QuadatoCriterionNode}", nsmgr);
                if (nodeList.Count == 1)
                {
                    // Criterion text that is not an exact enum name falls back to CableUnits
                    // inside Parse.
                    Criterion = nodeList[0].InnerText.Parse();
                }

                nodeList = backupXmlDoc.SelectNodes(prefix + $"{RootNode}/" + prefix + $"{SumUpPartsNode}", nsmgr);
                if (nodeList.Count == 1)
                {
                    // Text that ToBool cannot turn into a boolean leaves SumUpParts false, whereas
                    // ShowDialog below falls back to true, matching the property defaults.
                    SumUpParts = nodeList[0].InnerText.ToBool() ?? false;
                }

                nodeList = backupXmlDoc.SelectNodes(prefix + $"{RootNode}/" + prefix + $"{SendAllGroupsNode}", nsmgr);
                if (nodeList.Count == 1)
                {
                    SendAllGroups = nodeList[0].InnerText.ToBool() ?? false;
                }

                nodeList = backupXmlDoc.SelectNodes(prefix + $"{RootNode}/" + prefix + $"{CriterionFilterNode}", nsmgr);
                if (nodeList.Count == 1)
                {
                    CriterionFilter = nodeList[0].InnerText;
                }

                nodeList = backupXmlDoc.SelectNodes(prefix + $"{RootNode}/" + prefix + $"{ShowDialogNode}", nsmgr);
                if (nodeList.Count == 1)
                {
                    ShowDialog = nodeList[0].InnerText.ToBool() ?? true;
                }

                nodeList = backupXmlDoc.SelectNodes(prefix + $"{RootNode}/" + prefix + $"{GroupsNode}", nsmgr);
                if (nodeList.Count == 1)
                {
                    // Only groups already present in GroupList are updated. Entries with a missing
                    // or empty Criterion attribute are skipped, as are entries whose criterion
                    // value matches zero or several groups. Groups absent from the file keep their
                    // state.
                    foreach (XmlNode groupNode in nodeList[0].ChildNodes)
                    {
                        var criterionValue = (groupNode?.Attributes?.GetNamedItem(GroupNodeCriterion))?.Value;
                        if (!string.IsNullOrEmpty(criterionValue))
                        {
                            var extGroupname = (groupNode?.Attributes?.GetNamedItem(GroupNodeExternalGroupName))?.Value;
                            var o = (groupNode?.Attributes?.GetNamedItem(GroupNodeOutput))?.Value;
                            // A missing or unreadable Output attribute turns output off for the
                            // matched group.
                            var output = o?.ToBool() ?? false;
                            var matchedCriterion =  GroupList.Where(group => group.CriterionValue == criterionValue);
                            if (matchedCriterion.Count() == 1)
                            {
                                matchedCriterion.ForEach(group =>
                                {
                                    // With forceGroupNames the name is taken from the file as it
                                    // stands. Otherwise it is left untouched when the
                                    // configuration uses the criterion as group name, replaced by
                                    // ExternalMainName when that option is set, and taken from the
                                    // file in the remaining case.
                                    if (forceGroupNames)
                                    {
                                        group.ExternalGroupName = extGroupname;
                                    }
                                    else
                                    {
                                        if (!_episInfo.Config.StructuredBom.UseCriteronAsExtGroupName)
                                        {
                                            if (_episInfo.Config.StructuredBom.Dialog.UseExternalMainNameAsExtGroupName)
                                            {
                                                group.ExternalGroupName = ExternalMainName;
                                            }
                                            else
                                            {
                                                group.ExternalGroupName = extGroupname;
                                            }
                                        }
                                    }
                                    
                                    group.Output = output;
                                });
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                RedPillMod.Assert(false, "dev.owner", "Failed to load " + EISFileName + " from " + path, true, false,false);
                return false;
            }
        }

        /// <summary>
        /// Rewrites the file from scratch: any existing file is deleted first, and an error at any
        /// step raises an assert instead of propagating. Unless VersionIndependent is set, elements
        /// are always written under the v9 designation, so a file read as v8 is saved as v9.
        /// </summary>
        public void SaveToEisFile(string path)
        {
            try
            {
                if (FlexIOBase.FileExists(path))
                {
                    FlexIOBase.DeleteFile(path, true);
                }

                XmlDocument doc = new XmlDocument();
                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                doc.AppendChild(docNode);

                XmlNode root = this.CreateElement(doc, NameSpaceDesignation, RootNode, NameSpaceValue);
                doc.AppendChild(root);

                //append criterion
                XmlNode criterion = this.CreateElement(doc, NameSpaceDesignation, QuadatoCriterionNode, NameSpaceValue);
                // The criterion is written by enum name, which Parse reads back.
                criterion.AppendChild(doc.CreateTextNode(this.Criterion.ToString()));
                root.AppendChild(criterion);

                //append sum up
                XmlNode sumUp = this.CreateElement(doc, NameSpaceDesignation, SumUpPartsNode, NameSpaceValue);
                sumUp.AppendChild(doc.CreateTextNode(this.SumUpParts.ToString()));
                root.AppendChild(sumUp);

                //append send all groups
                XmlNode sendAll = this.CreateElement(doc, NameSpaceDesignation, SendAllGroupsNode, NameSpaceValue);
                sendAll.AppendChild(doc.CreateTextNode(this.SendAllGroups.ToString()));
                root.AppendChild(sendAll);

                //append criterion filter
                XmlNode filter = this.CreateElement(doc, NameSpaceDesignation, CriterionFilterNode, NameSpaceValue);
                filter.AppendChild(doc.CreateTextNode(this.CriterionFilter));
                root.AppendChild(filter);

                //append show dialog
                XmlNode sd = this.CreateElement(doc, NameSpaceDesignation, ShowDialogNode, NameSpaceValue);
                sd.AppendChild(doc.CreateTextNode(this.ShowDialog.ToString()));
                root.AppendChild(sd);

                //append all groups
                IEnumerable<StructuredBOMGroup> enumerableGroup;
                // Unless the configuration asks to store every group, only groups of the selected
                // criterion are written, and the All criterion writes every group. Example:
                // criterion WireHarnesses omits groups whose Criterion is CableUnits.
                if (!_episInfo.Config.StructuredBom.StoreAllExternalGroupnames)
                {
                    enumerableGroup = GroupList.Where(group => this.Criterion == StructuredBOMCriterion.All || this.Criterion == group.Criterion);
                }
                else
                {
                    enumerableGroup = GroupList;
                }

                XmlNode groups = this.CreateElement(doc, NameSpaceDesignation, GroupsNode, NameSpaceValue);
                foreach (var item in enumerableGroup)
                {
                    XmlNode group = this.CreateElement(doc, NameSpaceDesignation, GroupNode, NameSpaceValue);
                    XmlAttribute crit = doc.CreateAttribute(GroupNodeCriterion);
                    crit.Value = item.CriterionValue;
                    group.Attributes.Append(crit);

                    XmlAttribute ext = doc.CreateAttribute(GroupNodeExternalGroupName);
                    ext.Value = item.ExternalGroupName;
                    group.Attributes.Append(ext);

                    XmlAttribute output = doc.CreateAttribute(GroupNodeOutput);
                    // Booleans are written through ToString, giving True or False.
                    output.Value = item.Output.ToString();
                    group.Attributes.Append(output);
                    groups.AppendChild(group);
                }
                root.AppendChild(groups);

                var settings = new XmlWriterSettings();
                settings.Encoding = Encoding.Unicode;
                settings.Indent = true;
                using (XmlWriter writer = XmlWriter.Create(path, settings))
                {
                    doc.Save(writer);
                }
            }
            catch (Exception)
            {
                RedPillMod.Assert(false, "dev.owner", "Failed to save " + EISFileName + " to " + path, true, false, false);
            }
        }

        /// <summary>
        /// With a namespace, for example designation v9 and name Dialog with NameSpaceValue, the
        /// element becomes v9:Dialog bound to the URI ending in .v9.
        /// </summary>
        private XmlNode CreateElement(XmlDocument doc, string nameSpaceDesignation, string rootNode, string value)
        {
            // Without a prefix the element is created without a namespace.
            return VersionIndependent ? doc.CreateElement(rootNode) : doc.CreateElement(nameSpaceDesignation, rootNode, value);
        }

        /// <summary>
        /// Falls back to v9 and NameSpaceValue when the root carries neither supported prefix,
        /// which includes unprefixed roots.
        /// </summary>
        private void GetNameSpace(XmlDocument backupXmlDoc, out string nameSpaceDesignation, out string nameSpaceValue)
        {
            foreach (string t in SupportedNameSpaceDesignations)
            {
                if (backupXmlDoc[t + ":" + RootNode] != null)
                {
                    nameSpaceDesignation = t;
                    nameSpaceValue = NameSpaceValueWithoutDesignation + nameSpaceDesignation;
                    return;
                }
            }

            nameSpaceDesignation = NameSpaceDesignation;
            nameSpaceValue = NameSpaceValue;
        }

        /// <summary>
        /// Only clears Output flags and never sets them. A specific criterion turns off groups of
        /// any other criterion. A non-empty filter turns off groups whose criterion value does not
        /// contain it, compared case-insensitively, and also groups with no criterion value.
        /// Example: filter "ab" keeps a group valued "XAbY" and clears one valued "XY".
        /// </summary>
        public void ApplyFiltering()
        {
            if (Criterion != StructuredBOMCriterion.All)
            {
                GroupList.Where(g => g.Criterion != Criterion).ForEach(g => g.Output = false);
            }

            if (!string.IsNullOrEmpty(CriterionFilter))
            {
                GroupList.Where(g => !(g.CriterionValue?.ToLowerInvariant().Contains(CriterionFilter.ToLowerInvariant()) ?? false)).ForEach(g => g.Output = false);
            }
        }
        
        /// <summary>
        /// Copies ProjectName, the criterion, the send and sum flags, the external main name and
        /// both dialog flags, and builds a new group list from the current one. The project path
        /// and property collections go to the constructor, so the copy shares the same collection
        /// instances.
        /// </summary>
        public object Clone()
        {
            return new StructuredBOMConfig(this.ProjectName, this._projectPath, this._projectCustomProps, this._projectSharedProps)
            {
                ProjectName = this.ProjectName,
                Criterion = this.Criterion,
                SumUpParts = this.SumUpParts,
                SendAllGroups = this.SendAllGroups,
                ExternalMainName = this.ExternalMainName,
                ShowDialog = this.ShowDialog,
                ForceShowDialog = this.ForceShowDialog,
                GroupList = new StructuredBOMGroupList(this.GroupList)
            };
        }

        /// <summary>
        /// Takes over from another instance the same values that Clone copies, again building a new
        /// group list from the given one.
        /// </summary>
        public void Restore(StructuredBOMConfig config)
        {
            this.ProjectName = config.ProjectName;
            this.Criterion = config.Criterion;
            this.SumUpParts = config.SumUpParts;
            this.SendAllGroups = config.SendAllGroups;
            this.ExternalMainName = config.ExternalMainName;
            this.ShowDialog = config.ShowDialog;
            this.ForceShowDialog = config.ForceShowDialog;
            this.GroupList = new StructuredBOMGroupList(config.GroupList);
        }
    }

    /// <summary>
    /// Lazily caches the enum's values and names. Enum.GetValues and Enum.GetNames return them in
    /// the same order, so index i in one array matches index i in the other.
    /// </summary>
    public static class StructuredBOMCriterionExtension
    {
        private static StructuredBOMCriterion[] _values;
        private static string[] _names;

        private static void Initialize()
        {
            if (_values == null)
            {
                Array array = Enum.GetValues(typeof(StructuredBOMCriterion));
                _values = new StructuredBOMCriterion[array.Length];
                for (int i = 0; i < array.Length; i++)
                {
                    _values[i] = (StructuredBOMCriterion) array.GetValue(i);
                }
            }

            if (_names == null)
            {
                Array array = Enum.GetNames(typeof(StructuredBOMCriterion));
                _names = new string[array.Length];
                for (int i = 0; i < array.Length; i++)
                {
                    _names[i] = (string) array.GetValue(i);
                }
            }
        }

        /// <summary>
        /// Matches the exact, case-sensitive enum name; any other text, null or a numeric string
        /// included, returns CableUnits. Example: "All" gives All, but "all" gives CableUnits.
        /// </summary>
        public static StructuredBOMCriterion Parse(this string stringValue)
        {
            Initialize();
            int ofItem = Array.FindIndex(_names, (string item) => { return item == stringValue; });
            if (ofItem >= 0 && ofItem < _values.Length)
                return _values[ofItem];
            //backward compatibility
            return StructuredBOMCriterion.CableUnits;
        }

        /// <summary>
        /// Returns the LRS text under Epis for the three known criteria, passing the key as the
        /// last argument too; any other value gives an empty string.
        /// </summary>
        public static string GetLRSedName(this StructuredBOMCriterion criterion)
        {
            switch (criterion)
            {
                case StructuredBOMCriterion.CableUnits:
                    return Singleton<LRS>.Instance["Epis", "StructuredBOM.criterionCableUnits", "StructuredBOM.criterionCableUnits"];
                case StructuredBOMCriterion.WireHarnesses:
                    return Singleton<LRS>.Instance["Epis", "StructuredBOM.criterionWireHarnesses", "StructuredBOM.criterionWireHarnesses"];
                case StructuredBOMCriterion.All:
                    return Singleton<LRS>.Instance["Epis", "StructuredBOM.criterionWireHarnessesCableUnits", "StructuredBOM.criterionWireHarnessesCableUnits"];
                default:
                    return string.Empty;
            }
        }
    }

    /// <summary>
    /// Compares criteria by value and hashes each by its underlying integer, so the comparer can
    /// key dictionaries and sets of StructuredBOMCriterion.
    /// </summary>
    public class StructuredBOMCriterionValueComparer : IEqualityComparer<StructuredBOMCriterion>
    {
        public bool Equals(StructuredBOMCriterion x, StructuredBOMCriterion y)
        {
            return x == y;
        }

        public int GetHashCode(StructuredBOMCriterion x)
        {
            return (int) x;
        }
    }
}
