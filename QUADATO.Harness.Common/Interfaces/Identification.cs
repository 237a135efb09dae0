using System;

namespace QUADATO.Harness.Common.Interfaces
{
    /// <summary>
    /// An object with a string id.
    /// </summary>
    public interface IIDentifiable
    {
        string ID { get; }
    }

    /// <summary>
    /// An object with a Guid id.
    /// </summary>
    public interface IIdentifiableG
    {
        Guid ID { get; }
    }

    /// <summary>
    /// An object whose string id can be given a new value (e.g. when copies are renumbered).
    /// </summary>
    public interface IRenumberable
    {
        string ID { get; set; }
    }

    /// <summary>
    /// An object whose Guid id can be given a new value.
    /// </summary>
    public interface IRenumberableG
    {
        Guid ID { get; set; }
    }

    public interface INameable
    {
        string Name { get; }
    }

    /// <summary>
    /// An entity of a tree of T (parent and children are given by the tree descriptors built on it).
    /// </summary>
    public interface ITreeEntity<out T>
    {
    }

    /// <summary>
    /// The text a debugger shows for the object ([DebuggerDisplay("{DebuggerDisplay}")]).
    /// </summary>
    public interface IDebuggerDisplayable
    {
        string DebuggerDisplay { get; }
    }

    /// <summary>
    /// Commands of the EPIS (PDM/ERP exchange). One member per meaning.
    /// </summary>
    public enum EpisCommandEnum
    {
        Unknown = 0,
        /// <summary>Callers also spell it: START, StartPDM, Standard.</summary>
        StartPdm,
        /// <summary>Callers also spell it: StartPDMWithProject.</summary>
        StartPdmWithProject,
        /// <summary>Callers also spell it: OPENPROJECT.</summary>
        OpenProject,
        OpenProjectFromPDM,
        OpenProjectFromPDM_RO,
        CheckOutAndOpenProject,
        GetProject,
        /// <summary>Callers also spell it: CLOSEPROJECT.</summary>
        CloseProject,
        /// <summary>Callers also spell it: HPD2PDM_SAVE, FILESAVETOPDM.</summary>
        SaveProject,
        /// <summary>Callers also spell it: CmdCheckInProject, FILECHECKIN.</summary>
        CheckInProject,
        /// <summary>Callers also spell it: FILECHECKOUT.</summary>
        CheckOutProject,
        /// <summary>Callers also spell it: FILECHECKOUTLOCALONLY.</summary>
        CheckOutProjectLocalOnly,
        /// <summary>Callers also spell it: UndoCheckout, FILECHECKOUTUNDO.</summary>
        UndoCheckOutProject,
        /// <summary>Callers also spell it: ExportDocument, ExportDocumentsCommand, EXPORTDOCUMENTS. The configuration
        /// names its menu item and export action "ExportDocuments" and HpDConfig matches them by this name.</summary>
        ExportDocuments,
        /// <summary>Callers also spell it: ExportStructuredBOM, ExpStructuredBom, EXPORTSTRUCTUREDBOM.</summary>
        ExportBom,
        /// <summary>Callers also spell it: PROJECTHEADERPDMTOHPD, QuickRefreshProjectHeader.</summary>
        ProjectHeaderPdmToHpd,
        /// <summary>Callers also spell it: PROJECTHEADERHPDTOPDM.</summary>
        ProjectHeaderHpdToPdm,
        /// <summary>Callers also spell it: InsertProjectInTPCommand, AddProjectToTP, PROJECTINSERT, INSERT.</summary>
        InsertProjectInTP,
        CreateChangeOrder,
        Message,
        MessagePdmToHpd,
        Attach,
        Detach,
        ShowUserGroup,
        /// <summary>Callers also spell it: About.</summary>
        Info,
        /// <summary>The PDM configuration's "start process" menu items (HpDConfig matches them by this name).</summary>
        StartProcess,
    }

    /// <summary>
    /// Kind of a property in the EPIS structured BOM / project property exchange.
    /// </summary>
    public enum EpisBOMPropertyType
    {
        Unknown = 0,
        Common,
        Mandatory,
        Group,
        BaseProp,
        CustomProperty,
    }
}
