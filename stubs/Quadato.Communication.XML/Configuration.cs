// Stand-in for the EPIS XML library (loaded by reflection from the suite's bin folder): the configuration classes
// 020's EPIS wrappers read by member name. The XML mirrors the classes (one element per member); an optional
// member carries a XXXSpecified flag, set when the file holds it.
using System.Collections.Generic;
using System.Xml.Serialization;
using QUADATO.Harness.Common.Interfaces;

namespace Quadato.Communication.XML.Configuration
{
    /// <summary>HpD_Local_Config.xml: where the HpD configuration lives, and the local export action options.</summary>
    public class HpDLocalConfig
    {
        public HpDGlobalDef HpDGlobalDef { get; set; }
        public HpDExportActions HpDExportActions { get; set; }
    }

    public class HpDGlobalDef
    {
        public string ConfigFolder { get; set; }
        public string HpDInstallFolder { get; set; }
    }

    /// <summary>HpD_Config.xml: transfer paths and programs, metadata, menu items, export actions, structured BOM.</summary>
    public class HpDConfig
    {
        public HpDDefinition HpDDefinition { get; set; }
        [XmlArrayItem("Metadata")]
        public List<HpDMetadata> HpDMetadata { get; set; } = new List<HpDMetadata>();
        [XmlArrayItem("MenuItem")]
        public List<HpDMenuItem> HpDMenuItems { get; set; } = new List<HpDMenuItem>();
        public HpDExportActions HpDExportActions { get; set; }
        public HpDStructuredBom HpDStructuredBom { get; set; }
    }

    public class HpDDefinition
    {
        public string TransferpathHpd2PdmBom { get; set; }
        public string TransferpathHpd2PdmData { get; set; }
        public string TransferpathPdm2HpdData { get; set; }
        public string TransferpathHpd2PdmDocuments { get; set; }
        public string TransferpathHpd2PdmDxfdwg { get; set; }
        public string TransferpathHpd2PdmImages { get; set; }
        public string TransferpathHpd2PdmStep { get; set; }
        public string TransferpathHpd2PdmVrml { get; set; }
        public string TransferpathPdm2HpdParts { get; set; }
        public string TransferpathPdm2HpdMessage { get; set; }
        public string TransferpathHpd2PdmPdf { get; set; }
        public string TransferpathHpd2PdmProjects { get; set; }
        public string TransferpathPdm2HpdProjects { get; set; }
        public string ErpPdmProgram { get; set; }
        public string ErpPdmProgramCheckIn { get; set; }
        public string ErpPdmProgramInsert { get; set; }
        public string ErpPdmProgramUndo { get; set; }
        public string ErpPdmProgramExport { get; set; }
        public int ErpPdmProgramSuccessExitCode { get; set; }
        public int ErpPdmProgramProcessTimeout { get; set; }
        public string ErpPdmProgramOutgoingParameter { get; set; }
        public bool BackupFiles { get; set; }
        public bool RemoveProjectFromHpd { get; set; }
        public string LocalProjectsPath { get; set; }
        public string ForceSynchronizationPrefix { get; set; }
        public bool ImportEmptyProperties { get; set; }
        public string MainMenuName { get; set; }
        public string ProjectHpd2PdmPreProcess { get; set; }
        public string ProjectHpd2PdmPostProcess { get; set; }
        public string ProjectPdm2HpdPreProcess { get; set; }
        public string ProjectPdm2HpdPostProcess { get; set; }
        public string ProjectHeaderHpd2PdmPreProcess { get; set; }
        public string ProjectHeaderHpd2PdmPostProcess { get; set; }
        public string ProjectHeaderPdm2HpdPreProcess { get; set; }
        public string ProjectHeaderPdm2HpdPostProcess { get; set; }
        public string DocumentHpd2PdmPreProcess { get; set; }
        public string DocumentHpd2PdmPostProcess { get; set; }
        public string BomHpd2PdmPreprocess { get; set; }
        public string BomHpd2PdmPostprocess { get; set; }
        public int PreProcessTimeout { get; set; }
        public int PostProcessTimeout { get; set; }
    }

    public class HpDMetadata
    {
        public string PropertyName { get; set; }
        public string PropertyType { get; set; }
        public string UserPropertyName { get; set; }
    }

    public class HpDMenuItem
    {
        public string ActionName { get; set; }
        public string ActionFilePath { get; set; }
        public string ActionParameter { get; set; }
        public bool Visible { get; set; }
        public string ActionDescription { get; set; }
        public string StatusBarText { get; set; }
        public string PictureFile { get; set; }
        public string ItemOptions { get; set; }
    }

    public class HpDExportActions
    {
        [XmlArrayItem("Action")]
        public List<HpDExportAction> Actions { get; set; } = new List<HpDExportAction>();
    }

    /// <summary>
    /// One export action (Name = the EPIS command): a property node per single document group and a schema list per
    /// schema group (the groups 020's OutputDocumentTypesExtensions names).
    /// </summary>
    public class HpDExportAction
    {
        public string Name { get; set; }
        public bool ShowDialog { get; set; }
        [XmlIgnore]
        public bool ShowDialogSpecified { get; set; }
        public HpDExportActionProperty ExportMetadata { get; set; }
        public HpDExportActionProperty ExportProjectFile { get; set; }
        public HpDExportActionProperty ExportStructuredBom { get; set; }
        [XmlArrayItem("Schema")]
        public List<HpDExportActionScheme> DocumentSchemas { get; set; } = new List<HpDExportActionScheme>();
        [XmlArrayItem("Schema")]
        public List<HpDExportActionScheme> PdfSchemas { get; set; } = new List<HpDExportActionScheme>();
        [XmlArrayItem("Schema")]
        public List<HpDExportActionScheme> DxfDwgSchemas { get; set; } = new List<HpDExportActionScheme>();
        [XmlArrayItem("Schema")]
        public List<HpDExportActionScheme> ImageSchemas { get; set; } = new List<HpDExportActionScheme>();
        [XmlArrayItem("Schema")]
        public List<HpDExportActionScheme> Models { get; set; } = new List<HpDExportActionScheme>();
    }

    public class HpDExportActionProperty
    {
        public bool Mandatory { get; set; }
        [XmlIgnore]
        public bool MandatorySpecified { get; set; }
        public bool Output { get; set; }
        [XmlIgnore]
        public bool OutputSpecified { get; set; }
        public bool Visible { get; set; }
        [XmlIgnore]
        public bool VisibleSpecified { get; set; }
        public string PreProcessAction { get; set; }
        [XmlIgnore]
        public bool PreProcessActionSpecified { get; set; }
        public string PostProcessAction { get; set; }
        [XmlIgnore]
        public bool PostProcessActionSpecified { get; set; }
    }

    public class HpDExportActionScheme : HpDExportActionProperty
    {
        public string SchemaName { get; set; }
        public string Language { get; set; }
    }

    public class HpDStructuredBom
    {
        public StructuredBomDialog Dialog { get; set; }
        public StructuredBomFilter Filter { get; set; }
        [XmlArrayItem("Property")]
        public List<PropertyConf> PropertyList { get; set; } = new List<PropertyConf>();
        [XmlArrayItem("Property")]
        public List<PropertyConf> GroupPropertyList { get; set; } = new List<PropertyConf>();
        public string Format { get; set; }
        public string Separator { get; set; }
        public bool StoreAllExternalGroupnames { get; set; }
        public bool UseCriteronAsExtGroupName { get; set; }
    }

    /// <summary>What the structured-BOM dialog shows and allows.</summary>
    public class StructuredBomDialog
    {
        [XmlArrayItem("Item")]
        public List<ContextMenuItem> ContextMenuItems { get; set; } = new List<ContextMenuItem>();
        public bool SendAllGroups { get; set; }
        public bool SendAllGroupsEnabled { get; set; }
        public string QuadatoCriterion { get; set; }
        public bool QuadatoCriterionEnabled { get; set; }
        public string BomFilter { get; set; }
        public bool BomFilterEnabled { get; set; }
        public bool SumUpParts { get; set; }
        public bool SumUpPartsEnabled { get; set; }
        public bool SumUpPlusSingleDt { get; set; }
        public string SingleCriterionValue { get; set; }
        public bool SingleCriterionValueEnabled { get; set; }
        public bool ListOfGroups { get; set; }
        public bool ListOfGroupsEnabled { get; set; }
        public string ExternalMainName { get; set; }
        public bool ExternalMainNameEnabled { get; set; }
        public bool CriterionFilterEnabled { get; set; }
        public bool DescriptionsEnabled { get; set; }
        public bool DescriptionsVisible { get; set; }
        public bool ExternalGroupNamesEnabled { get; set; }
        public bool OutputsEnabled { get; set; }
        public string UpdateGroupNames { get; set; }
        public bool UpdateGroupNamesEnabled { get; set; }
        public bool UseExternalMainNameAsExtGroupName { get; set; }
        public bool AutomaticCableLengthMapping { get; set; }
        public bool AutomaticCableLengthMappingEnabled { get; set; }
        public bool AutomaticCableLengthMappingVisible { get; set; }
    }

    public class ContextMenuItem
    {
        public string ActionName { get; set; }
        public string ActionDescription { get; set; }
        public bool MultiSelect { get; set; }
        public bool Visible { get; set; }
        public string ActionParameter { get; set; }
    }

    public class StructuredBomFilter
    {
        public string ErpPropertyDescriptor { get; set; }
        public string SpecificPropertyDescriptor { get; set; }
        public string SpecificPropertyValue { get; set; }
    }

    public class PropertyConf
    {
        public string PropertyName { get; set; }
        public string UserPropertyName { get; set; }
        public string PropertyType { get; set; }
    }

    /// <summary>ERP-PDM_Config.xml: 020 reads only its Definition node.</summary>
    public class ErpPdmConfig
    {
        public ErpPdmDefinition Definition { get; set; }
    }

    public class ErpPdmDefinition
    {
    }

    /// <summary>The structured-BOM dialog settings file (EIS): the user's choices and the BOM groups.</summary>
    public class Dialog
    {
        public string ProjectName { get; set; }
        public bool ShowDialog { get; set; }
        public string QuadatoCriterion { get; set; }
        public bool SumUpParts { get; set; }
        public bool SendAllGroups { get; set; }
        public bool SendAllGroupsEnabled { get; set; }
        public string CriterionFilter { get; set; }
        public string ExternalMainName { get; set; }
        public bool ListOfGroups { get; set; }
        [XmlIgnore]
        public bool ListOfGroupsSpecified { get; set; }
        public bool AutomaticCableLengthMapping { get; set; }
        [XmlArrayItem("Group")]
        public List<StructuredBomViewGroupSettings> Groups { get; set; } = new List<StructuredBomViewGroupSettings>();
    }

    public class StructuredBomViewGroupSettings
    {
        public string Criterion { get; set; }
        public string ExternalGroupName { get; set; }
        public bool Output { get; set; }
        public bool Exported { get; set; }
        [XmlArrayItem("Property")]
        public List<QuadatoToUserPropertyMapping> Properties { get; set; } = new List<QuadatoToUserPropertyMapping>();
    }

    public class QuadatoToUserPropertyMapping
    {
        public string QuadatoPropertyDescriptor { get; set; }
        public string UserPropertyName { get; set; }
        public EpisBOMPropertyType PropertyType { get; set; }
        public string QuadatoPropertyValue { get; set; }
    }
}
