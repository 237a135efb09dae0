using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.Events
{
    /// <summary>
    /// Application-wide events
    /// </summary>
    public enum NamedEvents
    {
        /// <summary>
        /// Fired after commands from API library are applied.
        /// </summary>
        API_Library_Changed,

        /// <summary>
        /// Part library was updated
        /// </summary>
        Library_Changed,

        /// <summary>
        /// A new category have been added. Used typically after reading
        /// of a new part database category or after restructuring of the
        /// library structure
        /// </summary>
        Category_Added,//: change of the library categories.

        /// <summary>
        /// Category was removed from the databse
        /// </summary>
        Category_Removed,

        /// <summary>
        /// A selected category have been refreshed in #Quadato.Harness.Core.Library.Category.
        /// Used typically when user sorts the databse tree view or selects new part
        /// database category in the database TreeView.
        /// </summary>
        Category_Refresh,//: refreshing of the part database categories view.

        /// <summary>
        /// New category have been selected in the database manager
        /// </summary>
        Category_Selected,//: selection of a new (or the same) part database category in the main dialog.

        /// <summary>
        /// Update the entire tree
        /// </summary>
        CategoryTree_Update,

        /// <summary>
        /// A preparation for update of a TreeView - clear the tree, hide it etc.
        /// </summary>
        TreeView_BeginUpdate,

        /// <summary>
        /// Restore tree items and view
        /// </summary>
        TreeView_EndUpdate,//: after update of a TreeView.

        /// <summary>
        /// Clear the tree completely
        /// </summary>
        TreeView_Clear,//: before linking of new items by TreeView.

        /// <summary>
        /// Apply a filter on the tree display
        /// </summary>
        TreeView_ApplyFilter,

        /// <summary>
        /// For #Quadato.Harness.HarnessMain dev-use only
        /// </summary>
        TreeView_BlockSortingGlobal,

        /// <summary>
        /// For #Quadato.Harness.HarnessMain dev-use only
        /// </summary>
        TreeView_UnblockSortingGlobal,

        /// <summary>
        /// A part has been selected from the library, e.g. by using a search query
        /// </summary>
        Part_Selected, // Parameters: Part

        /// <summary>
        /// A part has been removed from library. This will typically trigger updates
        /// in the occurrences of the part.
        /// </summary>
        Part_Removed, // Parameters: null

        /// <summary>
        /// A graphical object/label/note has been added to the project.
        /// Fired from  #Quadato.Harness.Core.EntityOccurrence.StructureManager.AddRenderable.
        /// </summary>
        Renderable_Added, // Parameters: Renderable

        /// <summary>
        /// A graphical representation of some object has been removed from the scene.
        /// </summary>
        Renderable_Removed, // Parameters: Renderable

        /// <summary>
        /// Remove all graphical objects/labels/notes from the scene
        /// </summary>
        Renderable_Clear, // Parameters: null

        /// <summary>
        /// Raised when renderables are rearranged in their tree, as distinct from being added or
        /// removed.
        /// </summary>
        Renderable_Tree_Changed,
        /// <summary>
        /// Raised when a renderable moves without any change to its place in the tree.
        /// </summary>
        Renderable_Position_Changed,

        /// <summary>
        /// Entity setttings changed event. Refreshes subscribed controls.
        /// </summary>
        Settings_Changed, // Parameters: null

        /// <summary>
        /// An event to update the application UI, fired after settings save.
        /// <seealso cref="Settings_Refreshed"/>
        /// </summary>
        Settings_Refreshed, // Parameters: null

        /// <summary>
        /// Refresh form events
        /// </summary>
        UI_RefreshNeeded, // Parameters: null

        /// <summary>
        /// A generic editting event. Refreshes subscribed controls.
        /// </summary>
        GD_RefreshNeeded, // Parameters: null

        /// <summary>
        /// A new occurrence have been added into the project.
        /// Fired e.g. from Quadato.Harness.Core.EntityOccurrence.StructureManager.
        /// </summary>
        Occ_Added,

        /// <summary>
        /// A new occurrence for cableUnit have been added into the project.
        /// <seealso cref="Occ_Added"/>
        /// </summary>
        Occ_Added_CableUnit,

        /// <summary>
        /// An occurrence have been removed from the project.
        /// </summary>
        Occ_Removed, // Parameters: Occurrence

        /// <summary>
        /// New occurrence is selected in the Occurrence Tree
        /// </summary>
        Occ_Selected, // Parameters: Occurrences

        /// <summary>
        /// Occurrence tree view needs updating.
        /// </summary> 
        Occ_TreeView_Refresh, //: after modification of the project structure.

        /// <summary>
        /// New connections have been added into the occurrence structure.
        /// Used after 3D creation of a new wires or harnesses.
        /// </summary>
        Occ_Added_Relation, // Parameters: List of created occurrences

        /// <summary>
        /// An event that occurs after an occurrence entity
        /// has been renamed
        /// </summary>
        Occ_Renamed, //: an event after the name of the occurrence has been changed.

        /// <summary>
        /// Relation between two occurrences has been broken
        /// </summary>
        Occ_RelationRemoved, //: and event after removing a relation between two occurrences.

        /// <summary>
        /// Occurrence has been changed. Some dialog windows listening to this event
        /// then update the occurrence descriptor in their view.
        /// </summary>
        Occ_Changed,//: event after changing the occurrence structure. Usually it is being observed as a dialog update.

        /// <summary>
        /// Fires after a visibility property of a node is changed.
        /// </summary>
        Occ_VisibleChanged, // Parameters: null

        /// <summary>
        /// New entity has been created
        /// </summary>
        Project_New, //: events after the project create event.

        /// <summary>
        /// A project was opened. This will change the current project, part library, etc ...
        /// </summary>
        Project_Open, //: events after the project open event.

        /// <summary>
        /// Called when the stored entity is not longer open in the software
        /// </summary>
        Project_Close, //: events after the project close event.

        /// <summary>
        /// Fires when all documents in the project should be saved.
        /// </summary>
        Project_Save_All_Documents, // Parameters: null

        /// <summary>
        /// After a project settings were modified.
        /// </summary>
        Project_SettingsModified, // Parameters: ProjectProperties

        /// <summary>
        /// Event after making a change on project setting from Main Menu.
        /// </summary>
        ProjectEntity_Changed, // engineering <-> materials

        /// <summary>
        /// An entity has been opened
        /// </summary>
        Entity_Open,

        /// <summary>
        /// Backup entity to a file, usually before saving it.
        /// </summary>
        Entity_Backup,

        /// <summary>
        /// Backup suppresion event. Neglect the backup.
        /// </summary>
        Entity_Backup_Supressed,

        /// <summary>
        /// An entity has been stored in the filesystem
        /// </summary>
        Entity_Deposit,//: event after entity deposit.

        /// <summary>
        /// Entity has been closed
        /// </summary>
        Entity_Close,//: event after entity close.

        /// <summary>
        /// Save the current entity on a specific path
        /// </summary>
        Entity_Save,//: event after entity save.

        /// <summary>
        /// Update all navigators in the entity
        /// </summary>
        Entity_Navigators_Update, //: event after entity NAVIGATOR UPDATE.

        /// <summary>
        /// Refresh the property grid
        /// </summary>
        PropGrid_Update,

        /// <summary>
        /// Fold property changed event
        /// </summary>
        Occ_Fold_Property_Changed,

        /// <summary>
        /// Notification about entity settings change event.
        /// </summary>
        Entity_Settings_Change,//: notifies quadato about changing on project setting dialog => no need to save Entity.

        /// <summary>
        /// View need to add this element to new nailboard organizer
        /// </summary>
        Nailboard_Add_Request, //: e.g. Publisher.

        /// <summary>
        /// Same as above but adding new report organizer.
        /// </summary>
        Report_Add_Request, //: e.g. Publisher.

        /// <summary>
        /// SaveAs command received for workDeskProperties entity type.
        /// </summary>
        Workspace_SaveAs, //: e.g. Publisher.

        /// <summary>
        /// SaveAs command received for workdeskDocument entity type.
        /// </summary>
        Workdesk_SaveAs, //: e.g. Publisher.

        /// <summary>
        /// Save workdesk document as workspace document command received.
        /// </summary>
        Workdesk_SaveAsWorkspace, //: e.g. Publisher.

        /// <summary>
        /// The SaveAs family of events, one for each document type.
        /// </summary>
        Nailboard_SaveAs,
        CableDrawing_SaveAs,

        /// <summary>
        /// Raised after any document type finishes a SaveAs.
        /// </summary>
        Document_AfterSaveAs,

        Open_Studio_Document,
        CadbleDrawing_Add_Request,
        Window_Size_Changed,
        /// <summary>
        /// Carries a progress update; Progress_Cancel below lets a listener stop the running
        /// operation.
        /// </summary>
        Progress_Value,
        Progress_Cancel,
        Description_Display,
        Appearances_Changed,

        Save,
        Part_Browser_Library_Changed,

        Part_VersionUpdate,
        AccessoryListRefresh,
        Project_Refresh,
        Project_Structure_Update,
        Project_Save,
        TreeView_SortNode,
        TaskConfiguration_Changed,
        Views_Changed,
        /// <summary>
        /// Unlike PropGrid_Update, this reloads the property grid rather than only refreshing it.
        /// </summary>
        PropGrid_Reload,

        // Events the parts raise or listen to that no member above stands for (callers' names).

        /// <summary>The selected variant of the project changed (task views re-filter).</summary>
        SelectedVariantChanged,

        /// <summary>A studio document became the active one.</summary>
        OnAfterStudioDocActivate,

        /// <summary>A studio document enables or disables its draw-check button.</summary>
        OnEnableDrawCheckButton,

        /// <summary>An object's display is refreshed without rebuilding it (after a property edit).</summary>
        ObjectLightRefresh,

        /// <summary>A command was executed (e.g. resolving a task).</summary>
        CommandExecuted,

        /// <summary>A graphics transaction is flushed.</summary>
        FlushTransactionEvent,

        /// <summary>A graphics transaction is flushed with a full refresh of the view.</summary>
        FlushTransactionFullRefreshEvent,

        /// <summary>
        /// An occurrence was removed (data: the occurrence): cached silent-report data of it is to be dropped.
        /// </summary>
        RemoveFromSilentReportCache,

        /// <summary>The designer begins taking in a platform project (021 ctrl3Dwnd); AfterHarnessDocumentOpen ends it.</summary>
        BeforeHarnessDocumentOpen,

        /// <summary>The designer has taken in a platform project.</summary>
        AfterHarnessDocumentOpen,

        /// <summary>The platform data of a designer is about to be removed (021 P8ImportPanel).</summary>
        PlatformStartDisposeModelChanged,

        /// <summary>The platform data of a designer has been removed.</summary>
        PlatformEndDisposeModelChanged,

        /// <summary>The import panel cleared the selection before selecting its objects one by one.</summary>
        HarnessClearSelectionSet,

        /// <summary>The import panel finished selecting its objects.</summary>
        HarnessSelectFinished,

        /// <summary>A command a plug-in carries out (data: the document it acts on; 011 workdesk's workspace creation).</summary>
        PLUGIN_COMMAND,

        /// <summary>The project was written (data: the project).</summary>
        ProjectSaved,

        /// <summary>A control path was added to an accessory's graph (025 RelationsContructor; data: the path).</summary>
        GraphAccessoryControlPath_ControlPathAdded,

        /// <summary>An occurrence is about to leave the document's tree (025 FlexCableDrawing; data: the occurrence).</summary>
        BEFORE_REMOVE_OCC_FROM_TREE,

        // Raised by 018's in-process API worker (HarnessProDApiWorker) when the API opens/closes a project or a
        // document, saves a document or updates a report.
        /// <summary>data: the project file name.</summary>
        ProjectOpenedByHPAPI,
        ProjectClosedByHPAPI,
        /// <summary>data: the document.</summary>
        DocumentOpenedByApi,
        /// <summary>data: the document.</summary>
        DocumentClosedByApi,
        /// <summary>data: the document.</summary>
        DocumentSavedByApi,
        ReportUpdated,

        /// <summary>A document was renamed through the API: its bindings are checked for doubles (018 AttachedDocument).</summary>
        CheckDoubledBindings,

        /// <summary>The EPIS check-in export settings changed before the project is locked and saved (017).</summary>
        CheckOutCheckInWithUpdates,

        /// <summary>Rendering is switched off while many objects change (017 CmdD3DUpdateLibraryComponents); RenderEnabled ends it.</summary>
        RenderDisabled,
        RenderEnabled,

        /// <summary>A document was saved through the API (018 Document.Save, no data).</summary>
        EntitySaved,
    }

    /// <summary>
    /// Handler that takes no arguments and returns nothing.
    /// </summary>
    public delegate void VoidDelegate();

    /// <summary>
    /// Handler for application events that carries an EPEventArg.
    /// </summary>
    public delegate void EPEventHandler(object sender, EPEventArg e);

    /// <summary>
    /// Handler whose EPCancelEventArg lets a subscriber cancel the operation being announced.
    /// </summary>
    public delegate void EPCancelableEventHandler(object sender, EPCancelEventArg e);

    /// <summary>
    /// Outcome of a handled event, with retry and abort choices like those of a message box.
    /// </summary>
    public enum FlexEventResult
    {
        FAILED,
        IGNORE,
        ABORT,
        RETRY,
        OK
    }
}
