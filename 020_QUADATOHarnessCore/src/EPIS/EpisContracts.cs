// The EPIS contracts that 020's EPIS classes implement and the parts
// call (namespace as the callers' usings name it). Each holds the members its
// callers reach through it, with the signatures of the 020 class that implements it.
namespace QUADATO.Harness.Common.Interfaces
{
    /// <summary>
    /// Only ExportActions and Metadata are settable here, and only as whole lists; StructuredBom
    /// and Definition expose the nested configuration read-only.
    /// </summary>
    public interface IHpDConfig
    {
        System.Collections.Generic.List<IHpDExportAction> ExportActions { get; set; }
        bool IsInitialized { get; }
        void LoadConfig();
        IHpDStructuredBom StructuredBom { get; }
        IHpDDefinition Definition { get; }
        System.Collections.Generic.List<IHpDMetadata> Metadata { get; set; }
    }

    /// <summary>
    /// Carries the same three string members as IHpDMetadata.
    /// </summary>
    public interface IPropertyConf
    {
        string PropertyName { get; }
        string UserPropertyName { get; }
        string PropertyType { get; }
    }

    /// <summary>
    /// Unlike in IHpDConfig, its ExportActions list is read-only and holds IHpDExportActionLocal
    /// items.
    /// </summary>
    public interface IHpDLocalConfig
    {
        IHpDGlobalDefinition HpDGlobalDef { get; }
        System.Collections.Generic.List<IHpDExportActionLocal> ExportActions { get; }
        bool IsInitialized { get; }
        void LoadConfig();
    }

    /// <summary>
    /// Exposes three paths read-only plus IsLoaded and LoadConfig; nothing here lets a caller
    /// change the paths.
    /// </summary>
    public interface IInstallConfiguration
    {
        string ConfigPath { get; }
        string EpisBinFolder { get; }
        string EpisConfigFolder { get; }
        bool IsLoaded { get; }
        void LoadConfig();
    }

    /// <summary>
    /// Has only LoadConfig; no state is readable through this contract.
    /// </summary>
    public interface IErpPdmConfig
    {
        void LoadConfig();
    }

    /// <summary>
    /// The only contract here with both loading and saving. Most of its options are settable, so a
    /// caller can change them between LoadConfig and SaveConfig.
    /// </summary>
    public interface IEisFile
    {
        void Initialize();
        /// <summary>
        /// Both calls take the file path and the same versionIndependent flag.
        /// </summary>
        void LoadConfig(string path, bool versionIndependent);
        void SaveConfig(string path, bool versionIndependent);
        System.Collections.Generic.List<IStructuredBomViewGroup> Groups { get; set; }
        string ProjectName { get; set; }
        bool ShowDialog { get; set; }
        string QuadatoCriterion { get; set; }
        bool SumUpParts { get; set; }
        bool SendAllGroups { get; set; }
        string CriterionFilter { get; set; }
        string ExternalMainName { get; set; }
        bool ListOfGroups { get; set; }
        /// <summary>
        /// ListOfGroupsSpecified is read-only, beside the settable ListOfGroups.
        /// </summary>
        bool ListOfGroupsSpecified { get; }
        bool AutomaticCableLengthMapping { get; set; }
    }

    /// <summary>
    /// The three lists are read-only enumerations of IEpisBOMProperty. Load takes the whole
    /// IEPISInfo, which in turn has a StructuredBOMProperties member of this type.
    /// </summary>
    public interface IStructuredBOMProperties
    {
        System.Collections.Generic.IEnumerable<IEpisBOMProperty> MandatoryProperties { get; }
        System.Collections.Generic.IEnumerable<IEpisBOMProperty> UserRequiredProperties { get; }
        System.Collections.Generic.IEnumerable<IEpisBOMProperty> GroupUserRequiredProperties { get; }
        void Load(IEPISInfo episInfo);
    }

    /// <summary>
    /// Gathers the other contracts: Config, LocalConfig, StructuredBOMProperties and EisFile are
    /// all reached through it, read-only.
    /// </summary>
    public interface IEPISInfo
    {
        IHpDConfig Config { get; }
        IHpDLocalConfig LocalConfig { get; }
        IStructuredBOMProperties StructuredBOMProperties { get; }
        IEisFile EisFile { get; }
        bool IsActive { get; }
        bool IsEnabled { get; }
        System.Windows.Forms.Form AppFormBlocking { get; }
        void Load();
        /// <summary>
        /// WriteSignalFile and DeleteSignalFile take no arguments, so any file they touch is
        /// decided by the implementing class.
        /// </summary>
        void WriteSignalFile();
        void DeleteSignalFile();
    }

    /// <summary>
    /// This interface and IBaseFileEpisEisConfig declare no members.
    /// </summary>
    public interface IBaseFileEpisConfig
    {
    }

    public interface IBaseFileEpisEisConfig
    {
    }

    /// <summary>
    /// Every member is read-only. Several options come with Enabled flags, and
    /// AutomaticCableLengthMapping also has a Visible flag. Six of the names reappear as settable
    /// properties of IEisFile.
    /// </summary>
    public interface IDialogConfig
    {
        string ExternalMainName { get; }
        string QuadatoCriterion { get; }
        bool SumUpParts { get; }
        bool UseExternalMainNameAsExtGroupName { get; }
        bool SendAllGroups { get; }
        bool ListOfGroups { get; }
        bool SendAllGroupsEnabled { get; }
        bool AutomaticCableLengthMapping { get; }
        bool AutomaticCableLengthMappingEnabled { get; }
        bool AutomaticCableLengthMappingVisible { get; }
        bool SumUpPlusSingleDt { get; }
        bool ListOfGroupsEnabled { get; }
        bool ExternalGroupNamesEnabled { get; }
        bool OutputsEnabled { get; }
    }

    public interface IFilterConfig
    {
        string ErpPropertyDescriptor { get; }
        string SpecificPropertyDescriptor { get; }
        string SpecificPropertyValue { get; }
    }

    /// <summary>
    /// Read-only throughout: string paths and commands, bool switches and four ints, namely the two
    /// process timeouts, ErpPdmProgramProcessTimeout and ErpPdmProgramSuccessExitCode.
    /// </summary>
    public interface IHpDDefinition
    {
        bool BackupFiles { get; }
        string BomHpd2PdmPostProcess { get; }
        string BomHpd2PdmPreProcess { get; }
        string DocumentHpd2PdmPostProcess { get; }
        string DocumentHpd2PdmPreProcess { get; }
        string ErpPdmProgram { get; }
        string ErpPdmProgramCheckIn { get; }
        string ErpPdmProgramInsert { get; }
        string ErpPdmProgramOutgoingParameter { get; }
        int ErpPdmProgramProcessTimeout { get; }
        int ErpPdmProgramSuccessExitCode { get; }
        string ErpPdmProgramUndo { get; }
        string ForceSynchronizationPrefix { get; }
        bool ImportEmptyProperties { get; }
        string LocalProjectsPath { get; }
        int PostProcessTimeout { get; }
        int PreProcessTimeout { get; }
        string ProjectHeaderHpd2PdmPostProcess { get; }
        string ProjectHeaderHpd2PdmPreProcess { get; }
        string ProjectHeaderPdm2HpdPostProcess { get; }
        string ProjectHeaderPdm2HpdPreProcess { get; }
        string ProjectHpd2PdmPostProcess { get; }
        string ProjectHpd2PdmPreProcess { get; }
        string ProjectPdm2HpdPostProcess { get; }
        string ProjectPdm2HpdPreProcess { get; }
        bool RemoveProjectFromHpd { get; }
        string TransferpathHpd2PdmBom { get; }
        string TransferpathHpd2PdmData { get; }
        string TransferpathHpd2PdmProjects { get; }
        string TransferpathPdm2HpdData { get; }
        string TransferpathPdm2HpdMessage { get; }
        string TransferpathPdm2HpdParts { get; }
        string TransferpathPdm2HpdProjects { get; }
        string TransferpathHpd2PdmDocuments { get; }
        string TransferpathHpd2PdmDxfdwg { get; }
        string TransferpathHpd2PdmImages { get; }
        string TransferpathHpd2PdmStep { get; }
        string TransferpathHpd2PdmVrml { get; }
        string TransferpathHpd2PdmPdf { get; }
        string MainMenuName { get; }
    }

    public interface IHpDMetadata
    {
        string PropertyName { get; }
        string PropertyType { get; }
        string UserPropertyName { get; }
    }

    /// <summary>
    /// All members are read-only strings except the Visible flag.
    /// </summary>
    public interface IHpDMenuItem
    {
        string ActionName { get; }
        string ActionParameter { get; }
        bool Visible { get; }
        string ActionDescriptionLocalized { get; }
        string StatusBarTextLocalized { get; }
        string PictureFile { get; }
    }

    /// <summary>
    /// Declares no members, like IHpDExportActionBase below.
    /// </summary>
    public interface IHpdMenuItemOptions
    {
    }

    /// <summary>
    /// Every setting except Action and Name is asked per OutputDocumentTypes value, so one action
    /// can answer differently for each document type.
    /// </summary>
    public interface IHpDExportAction
    {
        EpisCommandEnum Action { get; }
        string Name { get; }
        bool Mandatory(OutputDocumentTypes type);
        bool Output(OutputDocumentTypes type);
        bool Visible(OutputDocumentTypes type);
        string PreProcessAction(OutputDocumentTypes type);
        string PostProcessAction(OutputDocumentTypes type);
        string SchemaName(OutputDocumentTypes type);
        string Language(OutputDocumentTypes type);
    }

    public interface IHpDExportActionBase
    {
    }

    /// <summary>
    /// The same settings as plain properties, with OutputSpecified standing beside Output.
    /// </summary>
    public interface IHpDExportActionProperty
    {
        bool Mandatory { get; }
        bool Output { get; }
        bool OutputSpecified { get; }
        string PostProcessAction { get; }
        string PreProcessAction { get; }
        bool Visible { get; }
    }

    /// <summary>
    /// Has every member of IHpDExportActionProperty plus Language and SchemaName: the settings
    /// IHpDExportAction asks per document type, plus OutputSpecified.
    /// </summary>
    public interface IHpdExportActionScheme
    {
        string Language { get; }
        bool Mandatory { get; }
        bool Output { get; }
        bool OutputSpecified { get; }
        string PostProcessAction { get; }
        string PreProcessAction { get; }
        string SchemaName { get; }
        bool Visible { get; }
    }

    /// <summary>
    /// ShowOutputDocumentsDialogSpecified accompanies ShowOutputDocumentsDialog, as OutputSpecified
    /// accompanies Output elsewhere.
    /// </summary>
    public interface IHpDExportActionLocal
    {
        EpisCommandEnum Action { get; }
        bool ShowOutputDocumentsDialog { get; }
        bool ShowOutputDocumentsDialogSpecified { get; }
    }

    public interface IHpDGlobalDefinition
    {
        string ConfigFolder { get; }
    }

    /// <summary>
    /// Holds the nested Dialog and Filter settings; PropertyList and GroupPropertyList share the
    /// IPropertyConf item type.
    /// </summary>
    public interface IHpDStructuredBom
    {
        IDialogConfig Dialog { get; }
        IFilterConfig Filter { get; }
        string Format { get; }
        string Separator { get; }
        bool StoreAllExternalGroupnames { get; }
        bool UseCriteronAsExtGroupName { get; }
        System.Collections.Generic.List<IPropertyConf> PropertyList { get; }
        System.Collections.Generic.List<IPropertyConf> GroupPropertyList { get; }
    }

    /// <summary>
    /// Has ActionName and ActionParameter, as IHpDMenuItem does.
    /// </summary>
    public interface IContextMenuItemConf
    {
        string ActionName { get; }
        string ActionParameter { get; }
    }

    /// <summary>
    /// Apart from RepresentingObject, every member is settable, including replacement of the whole
    /// Properties list.
    /// </summary>
    public interface IStructuredBomViewGroup
    {
        object RepresentingObject { get; }
        string Criterion { get; set; }
        string ExternalGroupName { get; set; }
        bool Output { get; set; }
        System.Collections.Generic.List<IQuadatoToUserPropertyMapping> Properties { get; set; }
    }

    /// <summary>
    /// Has only RepresentingObject, typed object, so callers must cast it to use it.
    /// </summary>
    public interface IQuadatoToUserPropertyMapping
    {
        object RepresentingObject { get; }
    }

    /// <summary>
    /// Shares UserPropertyName and PropertyType with IPropertyConf but adds
    /// QuadatoPropertyDescriptor and a typed PropertyTypeParsed.
    /// </summary>
    public interface IEpisBOMProperty
    {
        string QuadatoPropertyDescriptor { get; }
        string UserPropertyName { get; }
        string PropertyType { get; }
        EpisBOMPropertyType PropertyTypeParsed { get; }
    }

    /// <summary>
    /// GetEpisPropertyValue takes one IEpisBOMProperty and returns a string, so every value comes
    /// back as text whatever the property's type.
    /// </summary>
    public interface IEpisFlatBOMPartExportSource
    {
        string GetEpisPropertyValue(IEpisBOMProperty property);
    }

    /// <summary>
    /// P8PathToHpdPath and HpdPathToP8Path convert in opposite directions;
    /// ReplaceEpisSystemVariables works on a single path string.
    /// </summary>
    public interface IPathsTranslator
    {
        string P8PathToHpdPath(string p8Path);
        string HpdPathToP8Path(string hpdPath);
        string ReplaceEpisSystemVariables(string path);
    }
}
