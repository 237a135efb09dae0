/*
 * Creates, opens and loads harness projects on disk, and handles renaming, deleting, revising and
 * promoting the documents inside them. A project built with a false flag becomes the static
 * CurrentProject, and the create and open paths also hand its settings to StudioSettings. Added
 * and deleted entities are held in two BindingLists until SaveProject writes the project file.
 * Files of deleted entities are removed only after that write succeeds. Promotion briefly changes
 * a designer's ID, writes a copy next to the source file, then restores the ID and closes the
 * source.
 */
using QUADATO.Harness.Graphics.Geometrics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;


using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Report;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Represents a harness project
    /// </summary>
    public partial class FlexProject : FlexEntityBase<FlexProject>
    {
        public static Exception LoadException;
        public const string NameDelimiter = "_";

        #region class fields
        /// <summary>
        /// Backing store that Settings, ActiveLibrary, LibConnections, ElOptions, CableDrawingNotes
        /// and both display configuration sets read from and write to; the constructor fills it
        /// from GetProjectData.
        /// </summary>
        protected FlexProjectData _data;
        private string _location;
        /// <summary>
        /// Created by the constructor with this project as owner, used to serve LibraryPool, and
        /// disposed in Dispose.
        /// </summary>
        private OccFactory _occFact;
        /// <summary>
        /// Pending additions. The constructor hooks ListChanged to ChangedData, so each Add raises
        /// DataModified. The list is cleared after a successful save and set to null by Dispose.
        /// </summary>
        private BindingList<ICommonDocProps> _addedEnts;
        /// <summary>
        /// Pending deletions. Each entry's files are deleted through IProjectFilesAgent only after
        /// SaveProject has written the project, so a failed save leaves them on disk.
        /// </summary>
        private BindingList<ICommonDocProps> _deletedEnts;
        #endregion
        #region project renaming
        /// <summary>
        /// in case of project renaming stores an old project path
        /// </summary>
        private string _oldProjectPath;
        /// <summary>
        /// flag indicated wether a project was renamed
        /// </summary>
        private bool _projectRenamed;
        #endregion

        /// <summary>
        /// Prefix of the debug and error messages
        /// </summary>
        public override string MsgPrefix => "Project";

        /// <summary>
        /// The current (active) project
        /// </summary>
        [NonSerialized]
        public static FlexProject CurrentProject;

        [NonSerialized]
        public const string EXTENSION = "hxproj";
        /// <summary>
        /// CreateProject creates these two folders under the project location before anything else.
        /// </summary>
        public const string SUBDIR_ATTACHED_DOCS = "AttachedDocs";
        public const string SUBDIR_LIB_PARTS = "LibParts";
        private const string PROPERTY_DESCRIPTION = "description";
        private const string PROPERTY_PROJECT_NAME = "projectname";
        private const string PROPERTY_CREATE_BY = "creator";
        private const string PROPERTY_CREATE_DATE = "creationdate";
        private const string PROPERTY_PROJECT_FOLDER = "projectfolder";
        private const string PROPERTY_LASTCHANGES_BY = "lastchangesby";
        private const string PROPERTY_LASTCHANGES_DATE = "lastchangesdate";

        #region build project
        /// <summary>
        /// Returns null if any folder cannot be created, without constructing a project. For
        /// location "C:\P\Demo" it creates that folder plus its AttachedDocs and LibParts
        /// subfolders.
        /// </summary>
        public static FlexProject CreateProject(string location, string name, string libCnn)
        {
            try
            {
                FlexIOBase.CreateDir(location);
                FlexIOBase.CreateDir(FlexIOBase.BuildPath(location, SUBDIR_ATTACHED_DOCS));
                FlexIOBase.CreateDir(FlexIOBase.BuildPath(location, SUBDIR_LIB_PARTS));
            }
            catch { return null; }

            // The false flag makes this instance CurrentProject. Name is set before Location, and
            // the Name setter flags a rename only when a previous non-null name differs.
            FlexProject p = new FlexProject(false) { Name = name, Location = location };

            // The library connection is recorded only when the path is non-null and names an
            // existing file; otherwise the project starts with no library.
            if (libCnn != null && FlexIOBase.FileExists(libCnn))
            {
                p.Settings.ActualLibraryCnn = libCnn;
                p.Settings.LibraryConnections.Add(libCnn);
            }

            // On a failed write, the CurrentProject set by the constructor is cleared so no
            // half-created project stays active.
            if (!p.Write())
            {
                FlexProject.CurrentProject = null;
                return null;
            }

            StudioSettings.Instance.Project = p.Settings;

            return p;
        }

        /// <summary>
        /// Splits the file path into name and folder, e.g. "C:\P\Demo.hxproj" gives Name "Demo" and
        /// Location "C:\P". The instance becomes CurrentProject on construction, so a failed full
        /// read disposes it and resets CurrentProject to null.
        /// </summary>
        private static FlexProject ReadProject(string path)
        {
            //construct project object
            FlexProject project = new FlexProject(false) { Name = FlexIOBase.GetFileNameWithoutExt(path), Location = FlexIOBase.GetParentPath(path) };

            //read its data
            if (!project.Read(DataReaderRequest.Full))
            {
                project.DisposeData();
                project.Dispose();
                FlexProject.CurrentProject = null;
                return null;
            }

            return project;

        }


        /// <summary>
        /// Same as ReadProject, but on success also points StudioSettings at the project's
        /// settings; null is returned on a failed read.
        /// </summary>
        public static FlexProject OpenProject(string path)
        {
            FlexProject _Project = ReadProject(path);

            if (_Project == null)
                return null;
            

            StudioSettings.Instance.Project = _Project.Settings;

            return _Project;
        }

        /// <summary>
        /// Returns false for an empty connection or an unreadable project. Otherwise the library
        /// list is replaced by the single connection, which is also made active, and the project is
        /// written. Reading the project also makes it CurrentProject, but StudioSettings are not
        /// updated here.
        /// </summary>
        public static bool SetDemoLibrary(string projectPath, string connectionPath)
        {
            if (StringExtension.IsNullOrEmpty(connectionPath))
                return false;

            var project = ReadProject(projectPath);

            if (project == null)
                return false;

            project.LibConnections?.Clear();
            project.LibConnections?.Add(connectionPath);
            project.ActiveLibrary = connectionPath;
            project.Write(true);

            return true;
        }



        /// <summary>
        /// The true flag keeps CurrentProject untouched, so a project can be read in the
        /// background; null is returned when the full read fails.
        /// </summary>
        public static FlexProject LoadProject(string path)
        {
            FlexProject p = new FlexProject(true){Name = FlexIOBase.GetFileNameWithoutExt(path), Location = FlexIOBase.GetParentPath(path)};

            if(!p.Read(DataReaderRequest.Full))
            {
                p.DisposeData();
                p.Dispose();
                p = null;
            }

            return p;
        }

        /// <summary>
        /// switches between 'project' and 'alternative project' hash
        /// needed by the data comparer only
        /// </summary>
        /// <param name="useAltPrj">flag indicating wether to use the alternative project hash</param>
        public static void AlternateProject(bool useAltPrj)
        {

            // All seven listed types are switched with the same flag so projects, variants,
            // organizers, reports, attached documents, occurrences and report entries use one hash
            // mode together; calling with false switches them back.
            SelfControler<FlexProject>.UseAlternativeHash(useAltPrj);
            SelfControler<FlexVariant>.UseAlternativeHash(useAltPrj);
            SelfControler<FlexBaseOrganizer>.UseAlternativeHash(useAltPrj);
            SelfControler<FlexReport>.UseAlternativeHash(useAltPrj);
            SelfControler<FlexAttachedDoc>.UseAlternativeHash(useAltPrj);

            SelfControler<BaseOccurrence>.UseAlternativeHash(useAltPrj);
            SelfControler<BaseReportEntry>.UseAlternativeHash(useAltPrj);

        }

        #endregion

        #region alternative project
        /// <summary>
        /// Gets a dictionary of all project documents
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, IFlexStudioDocument> GettAllProjectDocuments()
        {
            // Keyed by document ID in the order workspaces, workdesks, nailboards, cable drawings,
            // reports, attached documents. Dictionary.Add throws ArgumentException if two of these
            // share an ID. Variants are not collected here.
            Dictionary<string, IFlexStudioDocument> _AllProjDocuments = new Dictionary<string, IFlexStudioDocument>();


            foreach (var _W in GetWorkspaces())
            {
                _AllProjDocuments.Add(_W.ID,_W);
            }

            foreach (var _WD in GetWorkdesks())
            {
                _AllProjDocuments.Add(_WD.ID, _WD);
            }

            foreach (var _N in GetNailboards())
            {
                _AllProjDocuments.Add(_N.ID, _N);
            }

            foreach (var _C in GetCableDrawings())
            {
                _AllProjDocuments.Add(_C.ID, _C);
            }

            foreach (var _R in GetReports())
            {
                _AllProjDocuments.Add(_R.ID, _R);
            }

            foreach (var _A in GetAttachedDocs())
            {
                _AllProjDocuments.Add(_A.ID, _A);
            }


            return _AllProjDocuments;
        }



        /// <summary>
        /// Switches the key value pair of a dictionary
        /// </summary>
        /// <param name="inDict">A dictionary</param>
        /// <returns>A Dictionary with switch key/value</returns>
        public static Dictionary<string, string> SwitchDictionaryKeyValue(Dictionary<string,string> inDict)
        {
            // Returns null for null input.
            if (inDict == null)
                return null;


            // Values become keys, e.g. {"a":"x","b":"y"} gives {"x":"a","y":"b"}. Two equal values
            // make Add throw ArgumentException.
            Dictionary<string, string> _Out = new Dictionary<string, string>();

            foreach (var _Item in inDict)
            {
                _Out.Add(_Item.Value, _Item.Key);
            }

            return _Out;
        }


        #endregion

        #region Events

        public event DocChangedEventHandler DataModified;

        /// <summary>
        /// False while the constructor runs and set to true at its end.
        /// </summary>
        public bool RaiseOnDataModified { get; set; }
        #endregion

        #region fileps
        /// <summary>
        /// active libary connection of the project
        /// </summary>
        public string ActiveLibrary { get { return _data.Settings.ActualLibraryCnn; } set{ _data.Settings.ActualLibraryCnn = value; } }
        /// <summary>
        /// libary connections of the project
        /// </summary>
        public List<string> LibConnections { get { return _data.Settings.LibraryConnections; } }

        /// <summary>
        /// project settings
        /// </summary>
        public ProjectSettings Settings { get { return _data.Settings; } set { _data.Settings = value; } }
        /// <summary>
        /// Both display configuration sets forward to _data, so replacing _data replaces them as
        /// well.
        /// </summary>
        public NailboardDisplayConfigurationSet NailboardDisplayConfigurationSet { get { return _data.NailboardDisplayConfigurationSet; } set { _data.NailboardDisplayConfigurationSet = value; } }
        public CableDrawingDisplayConfigurationSet CableDrawingDisplayConfigurationSet { get { return _data.CableDrawingDisplayConfigurationSet; } set { _data.CableDrawingDisplayConfigurationSet = value; } }
        #endregion

        /// <summary>
        /// Gives the base class the project settings as an ICloneable.
        /// </summary>
        protected override ICloneable GetSettings()
        {
            return Settings;
        }


        #region Attributes

        public override string ProjectLocation => Location;

        public string Location { get { return _location; } set { _location = value; } }
        /// <summary>
        /// While a rename is pending, OldProjectPath is tested instead of the current Path. Any
        /// exception from the check counts as read-only.
        /// </summary>
        public override bool IsFilesystemReadOnly { get { try{ if (ProjectRenamed) return FlexIOBase.IsReadonly(OldProjectPath); else return FlexIOBase.IsReadonly(Path); } catch { return true; } } }

        public OccFactory OccurrenceFactory { get { return _occFact; } set { _occFact = value; } }

        /// <summary>
        /// Built from Location, Name and the extension, e.g. Location "C:\P" and Name "Demo" give
        /// "C:\P\Demo." followed by GetFileExtension().
        /// </summary>
        public override string Path { get { return FlexIOBase.BuildPath(_location, _commonDocProps.Name + "." + GetFileExtension()); } }

        /// <summary>
        /// For Name "Demo" this yields "Demo.hxzproj".
        /// </summary>
        public string NameZipPrj { get { return ($"{Name}.hxzproj"); } }
        /// <summary>
        /// library pool of the project
        /// </summary>
        public ProjectLibPool LibraryPool { get { return _occFact.GetLibPool(); } }
        /// <summary>
        /// electric options of the project
        /// </summary>
        public ElectricOptionList ElOptions { get { return _data.ElOptions; } set { _data.ElOptions = value; } }
        /// <summary>
        /// addition cable drawing notes of the project
        /// </summary>
        public Dictionary<string, string> CableDrawingNotes { get { return _data.CableDrawingNotes; } }

        /// <summary>
        /// all entities added to the project
        /// </summary>
        public IList<ICommonDocProps> AddedEntities { get { return _addedEnts; } }
        /// <summary>
        /// all entities deleted from the project
        /// </summary>
        public IList<ICommonDocProps> DeletedEntities { get { return _deletedEnts; } }

        /// <summary>
        /// Project name
        /// </summary>
        public override string Name
        {
            get => base.Name;
            set
            {
                // The first assignment, while base.Name is null, and same-name assignments flag no
                // rename. Only the first real rename stores the earlier Name in OldProjectPath:
                // "A" to "B" to "C" leaves OldProjectPath "A" and ProjectRenamed true until
                // SaveProject resets both.
                if (base.Name != null && base.Name != value)
                {
                    ProjectRenamed = true;
                    if(OldProjectPath == null)
                        OldProjectPath = Name;
                }

                base.Name = value;
            }
        }

        /// <summary>
        /// Old project path
        /// </summary> 
        public string OldProjectPath
        {
            get => _oldProjectPath;
            set => _oldProjectPath = value;
        }

        /// <summary>
        /// true when the project was renamed
        /// </summary>
        public bool ProjectRenamed
        {
            get => _projectRenamed;
            set => _projectRenamed = value;
        }


        #endregion

        #region ctors
        /// <summary>
        /// A non-temp project becomes CurrentProject. Default display configurations are set up
        /// only when CurrentProject is non-null, so a temp project built while no project is
        /// current skips them. RaiseOnDataModified stays false during setup.
        /// </summary>
        public FlexProject(bool tempProject)
        {
            RaiseOnDataModified=false;
            if (!tempProject)
                CurrentProject = this;
            _data = GetProjectData();

            if(CurrentProject != null)
                _data.InitDefaultDisplayConfiguration();
            _occFact = new OccFactory(this);

            _location = null;

            _addedEnts = new BindingList<ICommonDocProps>();
            _addedEnts.RaiseListChangedEvents = true;
            _addedEnts.ListChanged += ChangedData;
            _deletedEnts = new BindingList<ICommonDocProps>();
            _deletedEnts.RaiseListChangedEvents = true;
            _deletedEnts.ListChanged += ChangedData;

            _commonDocProps.Type = FlexDocType.Project;

            RaiseOnDataModified = true;
        }

        /// <summary>
        /// Only ItemAdded raises DataModified; removals and Clear on either list do not.
        /// </summary>
        private void ChangedData(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                OnDataModified(new DocChangedEventArg(null));
            }
        }

        /// <summary>
        /// Splits the path the same way ReadProject does, e.g. "C:\P\Demo.hxproj" gives Location
        /// "C:\P" and Name "Demo".
        /// </summary>
        public FlexProject(string path, bool tempProject)
            : this(tempProject)
        {
            _location = FlexIOBase.GetParentPath(path);
            _commonDocProps.Name = FlexIOBase.GetFileNameWithoutExt(path);
        }

        /// <summary>
        /// Disposes every document returned by GetAllDocuments before dropping the entity lists and
        /// the factory. After this, AddedEntities and DeletedEntities return null.
        /// </summary>
        public override void Dispose()
        {
            foreach (var _Doc in GetAllDocuments<IFlexStudioDocument>())
                _Doc.Dispose();

            _addedEnts = null;
            _deletedEnts = null;

            _occFact?.Dispose();
            base.Dispose();
        }

        #endregion

        #region project operations
        [APIMacroFunction(APIMacroFunctionAttribute.APIMacroFunctionStatus.InUse)]
        public bool DeleteVariant(FlexVariant variant)
        {
            var deps = GetVariantDocuments<IFlexStudioDocument>(variant);
            deps.Add(variant);

            return DeleteDocuments(deps);
        }

        /// <summary>
        /// move the document from the project to the project-backup folder
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        [APIMacroFunction(APIMacroFunctionAttribute.APIMacroFunctionStatus.InUse)]
        public bool DeleteDocument(IFlexStudioDocument document)
        {
            // Adds every document belonging to the given revision to the collection list.
            void AddRevisionDocuments(List<IFlexStudioDocument> documents, FlexRevision revision)
            {
                foreach (IFlexStudioDocument revDoc in GetRevisionDocuments(revision))
                    documents.Add(revDoc);
            }

            // A project cannot delete itself; this throws instead.
            if (document is FlexProject)
                throw new FlexProjectErrorInvalidDocument();

            // Variants go through DeleteVariant so their documents are removed with them.
            if (document is FlexVariant)
                return DeleteVariant(document as FlexVariant);

            List<IFlexStudioDocument> docs = new List<IFlexStudioDocument>();

            // Collected in order: a revision's own documents, then each revision of the document
            // together with its documents, and the document itself last.
            FlexRevision myRev = document as FlexRevision;
            if (myRev != null)
                AddRevisionDocuments(docs, myRev);

            foreach (FlexRevision rev in GetRevisions(document))
            {
                docs.Add(rev);
                AddRevisionDocuments(docs, rev);
            }

            docs.Add(document);

            DeleteDocuments(docs);

            return true;
        }

        [APIMacroFunction(APIMacroFunctionAttribute.APIMacroFunctionStatus.InUse)]
        public bool RenameDocument(IFlexStudioDocument document, string newName)
        {

            // Only closed documents can be renamed; an opened one throws
            // FlexProjectFileOpenException.
            if (!document.IsOpened)
            {

                IFlexStudioDocument oldDocument = null;

                // A second instance under the current name serves as a handle on the old files.
                // Extensions other than the six listed are treated as attached documents.
                switch (document.GetFileExtension())
                {
                    case "hxv":
                        oldDocument = new FlexVariant(document.Name, this);
                        break;
                    case "hxw":
                        oldDocument = new FlexWorkspace(document.Name, this);
                        break;
                    case "hxd":
                        oldDocument = new FlexWorkdesk((document).Name, this);
                        break;
                    case "hxn":
                        oldDocument = new FlexNailboard(document.Name, this);
                        break;
                    case "hxc":
                        oldDocument = new FlexCableDrawing(document.Name, this);
                        break;
                    case "hxr":
                        oldDocument = new FlexReport(document.Name, this);
                        break;
                    default:
                        oldDocument = new FlexAttachedDoc(document.Name, this);
                        break;
                }

                // A null result from Lock is taken as success; otherwise the handle is disposed
                // and FlexProjectFileLockedException is thrown.
                if (oldDocument.Lock() == null)
                {
                    bool resultRenAmeDocument;

                    // Dispatches on the same extension as above, so the cast matches the handle's
                    // type.
                    switch (document.GetFileExtension())
                    {
                        case "hxv":
                            resultRenAmeDocument = RenameVariant((FlexVariant)document, newName);
                            break;
                        case "hxw":
                            resultRenAmeDocument = RenameWorkspace((FlexWorkspace)document, newName);
                            break;
                        case "hxd":
                            resultRenAmeDocument = RenameWorkdesk((FlexWorkdesk)document, newName);
                            break;
                        case "hxn":
                            resultRenAmeDocument = RenameNailboard((FlexNailboard)document, newName);
                            break;
                        case "hxc":
                            resultRenAmeDocument = RenameCableDrawing((FlexCableDrawing)document, newName);
                            break;
                        case "hxr":
                            resultRenAmeDocument = RenameReport((FlexReport)document, newName);
                            break;
                        default:
                            resultRenAmeDocument = RenameAttachedDoc((FlexAttachedDoc)document, newName);
                            break;
                    }

                    if (resultRenAmeDocument)
                    {

                        Log.WriteVerbose(@"RenameWSP, Type: {0}, OldName: {1}, NewName: {2}, ID: {3}", document.ToString(), document.Name, newName, document.ID);
                        // The old handle is queued for deletion and the renamed document for
                        // addition, so the old files are removed only at the next successful
                        // SaveProject.
                        DeletedEntities.Add(oldDocument);
                        AddedEntities.Add(document);
                    }
                    else
                    {
                        //rollback: release all files and remove old var from project
                        oldDocument.Release();
                        oldDocument.Dispose();

                        throw new FlexProjectErrorRenamingFile(document.Name);
                    }
                }
                else
                {
                    oldDocument.Dispose();
                    throw new FlexProjectFileLockedException(document.Name);
                }

            }
            else
                throw new FlexProjectFileOpenException(document.Name);

            return true;
        }



        /// <summary>
        /// Saves the project: changes related to the removal of files are deferred until all files have been saved.
        /// </summary>
        [APIMacroFunction(APIMacroFunctionAttribute.APIMacroFunctionStatus.InUse)]
        public void SaveProject()
        {
            // Does nothing unless the project is opened and writable.
            if (!IsOpened || IsOpenAsReadOnly)
                return;

            bool projectResult = false;

            // The before-save event fires before any write, including the rename path.
            Singleton<EventProvider>.Instance.InvokeSpecialBefore(NamedEvents.Project_Save, this);

            //Save the project
            if (_projectRenamed)
            {
                //rename fys
                projectResult = RenameAndWrite(Name);
                // If renaming fails, the stored earlier name is restored and a plain write is
                // tried. That assignment goes through the Name setter, which can set
                // ProjectRenamed again; the resets below undo this.
                if (!projectResult)
                {
                    Name = _oldProjectPath;
                    projectResult = Write();
                }
                else
                    StudioSettings.Instance.UpdateProjectHistory(_oldProjectPath, Path);

                // Both rename fields are reset whether or not the rename succeeded.
                _oldProjectPath = null;
                _projectRenamed = false;
            }
            else
            {
                projectResult = Write();
            }

            // On success, pending additions are dropped, each deleted entity's files are removed,
            // and the project is released. Every entry in DeletedEntities must implement
            // IProjectFilesAgent, or the cast throws. Any failed write, renamed or not, throws
            // FlexProjectErrorRenamingFile with the current Path.
            if(projectResult)
            {
                //commit change to the actual project
                AddedEntities.Clear();

                foreach (var entity in DeletedEntities)
                    ((IProjectFilesAgent)entity).Delete();

                DeletedEntities.Clear();

                Release();

            }
            else
            {
                throw new FlexProjectErrorRenamingFile(Path);
            }
        }
        #endregion

        #region Promoting methods

        /// <summary>
        /// The creator and comment text from CanReviseDocument are discarded. The revision is
        /// created with null for both, and a refused revision throws.
        /// </summary>
        [APIMacroFunction(APIMacroFunctionAttribute.APIMacroFunctionStatus.InUse)]
        public FlexRevision ReviseDocument(IFlexStudioDocument document)
        {
            string creatorText = string.Empty;
            string commentText = string.Empty;
            if (CanReviseDocument(document, out creatorText, out commentText))
                return CreateNewRevision(document, null, null);

            throw new FlexProjectErrorCreateRevison(document.Name);
        }

        /// <summary>
        /// creates a promoted document by copying the given one and keeping OrganizerIDs consistent
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        [APIMacroFunction(APIMacroFunctionAttribute.APIMacroFunctionStatus.InUse)]
        public bool PromotedDocument(IFlexStudioDocument document, out IFlexStudioDocument newDocument)
        {

            // Each supported type follows the same steps. First a copy file is created, and an
            // empty path returns false. Then a document is built from that file name and its
            // common data is read. It is added only if the read succeeds and the matching list
            // lacks it, and it is then attached to the source's variant and queued in
            // AddedEntities. Otherwise the new instance is disposed and false is returned.
            if(document is FlexWorkspace)
            {
                string myPath = CreateDesignerPromotion(document as FlexBaseDesigner);

                if (myPath == string.Empty)
                {
                    newDocument = null;
                    return false;
                }

                FlexWorkspace newWs = new FlexWorkspace(FlexIOBase.GetFileNameWithoutExt(myPath), this);

                if (newWs.Read(DataReaderRequest.Common) && !GetWorkspaces().Contains(newWs))
                {

                    FlexVariant myVariant = GetVariant(document);
                    AddWorkspace(newWs, myVariant);

                    AddedEntities.Add(newWs);

                    newDocument = newWs;
                    return true;
                }

                newWs.Dispose();
                newDocument = null;
                return false;
            }
            else if(document is FlexWorkdesk)
            {
                string myPath = CreateDesignerPromotion(document as FlexBaseDesigner);

                if (myPath == string.Empty)
                {
                    newDocument = null;
                    return false;
                }

                FlexWorkdesk newWd = new FlexWorkdesk(FlexIOBase.GetFileNameWithoutExt(myPath), this);

                if (newWd.Read(DataReaderRequest.Common) && !GetWorkdesks().Contains(newWd))
                {
                    AddWorkdesk(newWd, GetVariant(document));

                    AddedEntities.Add(newWd);

                    newDocument = newWd;
                    return true;
                }

                newWd.Dispose();
                newDocument = null;
                return false;
            }
            else if(document is FlexNailboard)
            {
                // Nailboards and cable drawings are copied by CreateDrawingPromotion rather than
                // the designer path.
                string myPath = CreateDrawingPromotion(document as FlexNailboard);

                if (myPath == string.Empty)
                {
                    newDocument = null;
                    return false;
                }

                FlexNailboard newItem = new FlexNailboard(FlexIOBase.GetFileNameWithoutExt(myPath), this);

                if (newItem.Read(DataReaderRequest.Common) && !GetNailboards().Contains(newItem))
                {
                    AddNailboard(newItem, GetVariant(document));
                    AddedEntities.Add(newItem);

                    newDocument = newItem;
                    return true;
                }

                newItem.Dispose();
                newDocument = null;
                return false;
            }
            else if(document is FlexCableDrawing)
            {
                string myPath = CreateDrawingPromotion(document as FlexCableDrawing);

                if (myPath == string.Empty)
                {
                    newDocument = null;
                    return false;
                }

                FlexCableDrawing newItem = new FlexCableDrawing(FlexIOBase.GetFileNameWithoutExt(myPath), this);

                if (newItem.Read(DataReaderRequest.Common) && !GetNailboards().Contains(newItem))
                {
                    AddCableDrawing(newItem, GetVariant(document));
                    AddedEntities.Add(newItem);

                    newDocument = newItem;
                    return true;
                }

                newItem.Dispose();
                newDocument = null;
                return false;
            }
            else if(document is FlexReport)
            {
                // Reports are copied by CreateReportPromotion.
                string myPath = CreateReportPromotion(document as FlexReport);

                if (myPath == string.Empty)
                {
                    newDocument = null;
                    return false;
                }

                FlexReport newItem = new FlexReport(FlexIOBase.GetFileNameWithoutExt(myPath), this);

                if (newItem.Read(DataReaderRequest.Common) && !GetReports().Contains(newItem))
                {
                    AddReport(newItem, GetVariant(document));
                    AddedEntities.Add(newItem);

                    newDocument = newItem;
                    return true;
                }

                newItem.Dispose();
                newDocument = null;
                return false;
            }

            //else: nothing to be promoted
            newDocument = null;
            // Types without a promotion leave newDocument null and still report success.
            return true;
        }

        private string CreateDesignerPromotion(FlexBaseDesigner sourceDesigner)
        {

            // An empty string means no promotion. It is returned when the designer is null,
            // opened, of an unsupported kind, or when the marker file cannot be created or the copy is not written.
            string myPath = string.Empty;

            // Opened designers are skipped and produce an empty path.
            if (sourceDesigner != null && !sourceDesigner.IsOpened)
            {
                Log.WriteVerbose(@"PromoteRevision, Type: {0}, Name: {1}, ID: {2}", sourceDesigner.ToString(), sourceDesigner.Name, sourceDesigner.ID);
                
                // Data not yet loaded as metadata or full is read fully and pushed through a new
                // graphics control so the scene exists before the copy is written.
                if (sourceDesigner.ReaderStatus != DataReaderStatus.Metadata && sourceDesigner.ReaderStatus != DataReaderStatus.Full)
                {
                    sourceDesigner.Read(DataReaderRequest.Full);

                    GraphicsControl_New myControl = null;

                    if (sourceDesigner is FlexWorkspace)
                        myControl = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_ECAD_WORKSPACE) as GraphicsControl_New;
                    else if (sourceDesigner is FlexWorkdesk)
                        myControl = Singleton<GraphicCtrlLoader>.Instance.GetNewControl(GRAPHIC_CONTROL_TYPE.GRAPHICS_CONTROL_3D_WORK_DESK) as GraphicsControl_New;
                    else
                    {
                        // Designers other than workspaces and workdesks are closed the same way as
                        // in the finally block below and give no promotion. Their backup is kept
                        // when they were opened read-only.
                        if(sourceDesigner.CurrentView != null)
                            sourceDesigner.CurrentView.Dispose();

                        sourceDesigner.CurrentView = null;

                        bool isOpenedAsReadOnly = sourceDesigner.IsOpenAsReadOnly;
                        sourceDesigner.IsOpenAsReadOnly = false;
                        sourceDesigner.IsOpened = false;
                        sourceDesigner.DisposeData();
                        sourceDesigner.Release();
                       if(!isOpenedAsReadOnly)
                            sourceDesigner.DeleteBackup();
                        return string.Empty;
                    }

                    //switch relevant members (not IID)
                    myControl.Camera = sourceDesigner.Camera;
                    // The control takes over the designer's camera and loading context and becomes
                    // its current view before ForceInit loads the data.
                    myControl.LoadingContext = sourceDesigner.LoadingContext;
                    sourceDesigner.CurrentView = myControl;

                    //at this point the data has to be actually loaded
                    myControl.ForceInit();

                    // Existing renderable children are moved into the control's scene.
                    // Process_Dirty stays off while they are added and is turned back on
                    // afterwards, and the old root is dropped.
                    if (sourceDesigner.RenderableRoot != null)
                    {
                        (sourceDesigner.CurrentView as GraphicsControl_New).SceneNode.Loader = (sourceDesigner.RenderableRoot as BaseRenderable_New).Node.Loader;
                        RenderableConfig.Process_Dirty = false;
                        var scene = myControl.Scene;
                        foreach(IRenderable child in sourceDesigner.RenderableRoot.Children)
                        {
                            scene.Add(child);
                        }
                        sourceDesigner.RenderableRoot = null;
                        RenderableConfig.Process_Dirty = true;
                    }

                    myControl.UpdateScene(true);
                }

                //ID manipulation and work arround
                var myOldID = sourceDesigner.ID;
                // Compares the ID before and after MutateData(false) and hands both IDs to
                // ChangeOrganizerID, so the organizer entries follow the copy that is about to be
                // written. The finally block reverses this even after an early return.
                sourceDesigner.MutateData(false);
                ChangeOrganizerID(myOldID, sourceDesigner.ID, sourceDesigner.Name);

                try
                {
                    // myPath holds only the file name: the source name, then GetFreeDocumentName's
                    // result, then the source extension. For "Wsp1.hxw" and a free name "S" it
                    // becomes "Wsp1S.hxw", written in the source's folder.
                    myPath = FlexIOBase.AddExtension(FlexIOBase.GetFileNameWithoutExt(sourceDesigner.Path) + GetFreeDocumentName(sourceDesigner), QUADATO.Harness.IO.FlexIOBase.GetExtension(sourceDesigner.Path));
                    string myCompletePath = FlexIOBase.BuildPath(FlexIOBase.GetParentPath(sourceDesigner.Path), myPath);

                    // If the access marker file cannot be created, an empty path is returned; the
                    // finally block still restores the ID and closes the source.
                    if (!QUADATO.Harness.Core.Serialization.Managers.FileManager.CanCreateAccessMarkerFile(myCompletePath))
                        return string.Empty;

                    // A failed write or any exception turns the result into an empty path, which
                    // PromotedDocument treats as no promotion.
                    if (!sourceDesigner.Write(myCompletePath))
                        myPath = string.Empty;
                }
                catch (Exception)
                {
                    myPath = string.Empty;
                }
                finally
                {
                    //need to reset the ID before closing the doc becaus release needs the right ID...
                    myOldID = sourceDesigner.ID;
                    // MutateData(true) reverses the ID change, and the organizer entries are
                    // pointed back at the restored ID before Release, which uses it.
                    sourceDesigner.MutateData(true);
                    ChangeOrganizerID(myOldID, sourceDesigner.ID, sourceDesigner.Name);

                    if (sourceDesigner.CurrentView != null)
                        sourceDesigner.CurrentView.Dispose();

                    sourceDesigner.CurrentView = null;

                    // Read-only status is saved before it is cleared, so the backup is deleted
                    // only for a designer that was opened writable.
                    bool isOpenedAsReadOnly = sourceDesigner.IsOpenAsReadOnly;
                    sourceDesigner.IsOpenAsReadOnly = false;
                    sourceDesigner.IsOpened = false;
                    sourceDesigner.DisposeData();
                    sourceDesigner.Release();
                    if (!isOpenedAsReadOnly)
                        sourceDesigner.DeleteBackup();
                }

                //ID manipulation end


                CloseAllUsedDocuments();
            }

            // Empty unless the copy was written, otherwise the new file name without its folder.
            return myPath;
        }
        #endregion
    }
}
