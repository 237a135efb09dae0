/*
 * Wraps a core project object, found by a stored ID, and exposes its metadata, documents,
 * settings, electrical options and library connections as API members. Almost every member sits
 * between HpdAccessBegin and HpdAccessEnd. HpdAccessBegin checks that the API is initialized,
 * looks the core object up and loads its data up to the requested level. HpdAccessEnd drops
 * writer-level data and refreshes the stored ID. Writing members usually call BeforeWrite first
 * and afterwards raise refresh or structure-update events through the EventProvider singleton, and
 * caught errors pass through ResolveAllExceptions before being rethrown. Library connection
 * members keep the project's connection list, the application-wide library list and the loaded
 * library provider in step, with SetActiveConnection updating the cached active connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.DataStructures.DisplayConfigurations;
using QUADATO.Harness.API.DataStructures.LibraryConnections;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Settings;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Exceptions;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Exceptions;
using QUADATO.Harness.ProjectCore.Organization;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;
using CoreSettings = QUADATO.Harness.Core.Settings.Settings;
using ExceptionResolver = QUADATO.Harness.API.Exceptions.ExceptionResolver;
using DisplayConfiguration = QUADATO.Harness.ProjectCore.DisplayConfiguration;
using DisplayConfigurationSet = QUADATO.Harness.ProjectCore.DisplayConfigurationSet;
using FileNotFoundException = QUADATO.Harness.API.Exceptions.FileNotFoundException;
using Image = System.Drawing.Image;
using ProjectSettings = QUADATO.Harness.API.Settings.ProjectSettings;
using UserDefinedProperty = QUADATO.Harness.API.ApiProperties.UserDefinedProperty;
using Connection = QUADATO.Harness.API.DataStructures.Connection;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Represents a Project document.
    /// </summary>
    public class Project : ProjectEntity
    {
        #region Fields

        /// <summary>
        /// Cached active connection. SetActiveConnection creates it once and afterwards updates it
        /// in place, and sets it to null whenever the actual library is not a usable connection of
        /// this project.
        /// </summary>
        private ActiveLibraryConnection _activeConnection;
        /// <summary>
        /// Cache filled by the first successful read of ElectricalOptions. Null means the list has
        /// not been read yet or the last read failed.
        /// </summary>
        private BindingList<ElectricalOptionSetting> _electricalOptions;

        #endregion

        #region Properties

        #region Common properties

        /// <summary>
        /// Gets the name of project without extension.
        /// </summary>
        public TextProperty Name
        {
            get
            {
                try
                {
                    // The core object is only reread when its reader status is below the Common
                    // request, so consecutive getters reuse data already loaded at Common or
                    // higher.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var name = hpdObject.Name;
                    HpdAccessEnd(hpdObject);
                    return name;
                }
                catch (Exception ex)
                {
                    // The getters name HpdApiNotInitializedException and ObjectInvalidException,
                    // the two exception types HpdAccessBegin throws itself, when resolving. The
                    // setters pass no types.
                    throw ex.ResolveAllExceptions(typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
            }
        }

        /// <summary>
        /// Gets the reference to active library connection.
        /// </summary>
        public TextProperty ActiveLibrary
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var path = hpdObject.ActiveLibrary;
                    HpdAccessEnd(hpdObject);
                    return path;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions(typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
            }
        }

        /// <summary>
        /// Gets the absolute path to project. If project is empty (TempProject), it returns file name in
        /// the format "EmptyProjectN", where N is the session index number. If project has not been saved yet, it returns the
        /// dummy path (e.g. C:\Users\username\AppData\Local\QUADATO\Harness 2.9\Projects\EmptyProject0\project\new project.hxpr)
        /// </summary>
        public override TextProperty Path
        {
            get
            {
                try
                {
                    // Read at Common level like the other common getters. The path text itself
                    // comes from the core object unchanged.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var path = hpdObject.Path;
                    HpdAccessEnd(hpdObject);
                    return path;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions(typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
            }
        }

        /// <summary>
        /// Gets or sets who create project.
        /// </summary>
        public override TextProperty CreatedBy
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var auth = hpdObject.CommonProps.CreatedBy;
                    HpdAccessEnd(hpdObject);
                    return auth;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions(typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The value's payload is cast to string, so a property holding a non-string
                    // value fails here and the exception goes through the resolver below.
                    hpdObject.CommonProps.CreatedBy = (string)value.Value;
                    // Raises Project_Refresh with the core object before access ends, so listeners
                    // see the updated value.
                    AfterChangeProperty(hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Gets creation date of project.
        /// </summary>
        public override DateTimeProperty CreatedDate
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var date = hpdObject.CommonProps.CreatedDate;
                    HpdAccessEnd(hpdObject);
                    return date;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions(typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
            }
        }

        /// <summary>
        /// Gets or sets project description.
        /// </summary>
        public override TextProperty Description
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var name = hpdObject.CommonProps.Description;
                    HpdAccessEnd(hpdObject);
                    return name;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions(typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
            }
            set
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Same write pattern as CreatedBy: cast the payload to string, store it, raise
                    // Project_Refresh, then end access.
                    hpdObject.CommonProps.Description = (string)value.Value;
                    AfterChangeProperty(hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Gets last modification date of project.
        /// </summary>
        public override DateTimeProperty LastModified
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var name = hpdObject.LastModified;
                    HpdAccessEnd(hpdObject);
                    return name;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions(typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
            }
        }

        /// <summary>
        /// Gets information about last person who saves project.
        /// </summary>
        public override TextProperty LastModifiedBy
        {
            get
            {
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var name = hpdObject.LastModifiedBy;
                    HpdAccessEnd(hpdObject);
                    return name;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions(typeof(HpdApiNotInitializedException),
                        typeof(ObjectInvalidException));
                }
            }
        }

        /// <summary>
        /// Gets or sets custom user properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts empty and is replaced once the core data is read; only returned after a
                // successful read.
                var list = new BindingList<UserDefinedProperty>();

                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core custom property becomes an API pair of its property name and a
                    // typed API property built by ApiObjectFactory, keeping the core order.
                    list = new BindingList<UserDefinedProperty>(hpdObject.CustomProperties
                        .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList());
                    list.RaiseListChangedEvents = true;
                    // The handler writes the whole list back through the setter, so adding,
                    // removing or replacing an entry in the returned list updates the project
                    // immediately. It is attached after the items are in place.
                    list.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }

                return list;
            }
            set
            {
                try
                {
                    // A name may repeat only with a different property type. Two entries named
                    // "Color" that are both TextProperty give a count of 2 for each and throw,
                    // while "Color" as TextProperty plus "Color" as another property type passes.
                    if (value.ToList().Exists(p => 
                        value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Clear followed by AddRange replaces the whole set in the order of the given
                    // list rather than merging with what was stored.
                    hpdObject.CustomProperties.Clear();
                    hpdObject.CustomProperties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    // Raises Project_Refresh with the core object so views of the project reload
                    // the custom properties.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh, null, hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                try
                {
                    // HpdAccessBegin either returns a non-null object or throws, so this is true
                    // whenever lookup succeeds. Only ObjectInvalidException maps to false; an
                    // uninitialized API still throws HpdApiNotInitializedException.
                    return HpdAccessBegin(ApiDataReaderRequest.Common) != null;
                }
                catch (ObjectInvalidException)
                {
                    return false;
                }
            }
        }

        #endregion

        #region Specific and complex properties

        /// <summary>
        /// Gets the active connection when one of the library connections of this project is active.
        /// </summary>
        public ActiveLibraryConnection ActiveConnection
        {
            get
            {
                // Recomputed on every read so the result follows library changes made elsewhere;
                // it may be null when no project connection matches the actual library.
                SetActiveConnection();
                return _activeConnection;
            }
        }

        /// <summary>
        /// Called after the project is opened so the cached active connection matches the library
        /// that is current at that point.
        /// </summary>
        internal void AfterProjectOpened()
        {
            SetActiveConnection();
        }

        /// <summary>
        /// Gets or sets project preview.
        /// </summary>
        public Image Preview
        {
            get
            {
                Image preview;
                try
                {
                    // Preview reads and writes request only the Metadata level, not Common or
                    // Full.
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                    preview = hpdObject.CommonProps.Preview;
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
                return preview;
            }
            set
            {
                // A null image is rejected before any core access.
                Validations.ValidateNonNullArgument(() => new[] { value });
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Metadata);
                    BeforeWrite(hpdObject);
                    // The image is stored through ImageView.LoadResizedThumbnail as a resized
                    // thumbnail, not as the object passed in.
                    hpdObject.CommonProps.Preview = ImageView.LoadResizedThumbnail(value);
                    // ExtPreview is set to true together with every preview assigned through this
                    // setter.
                    hpdObject.CommonProps.ExtPreview = true;
                    AfterChangeProperty(hpdObject);
                    // Both a refresh and a structure update are raised, since the preview appears
                    // in the project structure as well as in its properties.
                    ChangeStructure(hpdObject);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Gets project settings.
        /// </summary>
        public ProjectSettings Settings
        {
            get
            {
                // Loads the Full level and hands both the core settings and the core object to the
                // wrapper.
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                return new ProjectSettings(hpdObject.Settings, hpdObject);
            }
        }

        /// <summary>
        /// Returns all variants of project.
        /// </summary>
        /// <returns>List of variants.</returns>
        public List<Variant> GetVariants()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                // Each core variant becomes a Variant holding only its ID.
                var variants = hpdObject.GetVariants()
                    .Select(n => new Variant(n.ID)).ToList();
                HpdAccessEnd(hpdObject);
                return variants;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Returns all attached documents of project.
        /// </summary>
        /// <returns>List of attached documents.</returns>
        public List<AttachedDocument> GetAttachedDocuments()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                // Attached documents are wrapped by ID in the order the core returns them.
                var attachedDocuments = hpdObject.GetAttachedDocs(true)
                    .Select(n => new AttachedDocument(n.ID)).ToList();
                HpdAccessEnd(hpdObject);
                return attachedDocuments;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Returns all opened documents of project.
        /// </summary>
        /// <returns>List of opened documents.</returns>
        public List<Document> GetOpenedDocuments()
        {
            // Types are gathered in a fixed order: workspaces, workdesks, cable drawings,
            // nailboards, reports, variants. GetActiveDocument depends on this order when more
            // than one document reports focus.
            var openedDocuments = new List<Document>();
            openedDocuments.AddRange(GetOpenedDocuments<Workspace>());
            openedDocuments.AddRange(GetOpenedDocuments<Workdesk>());
            openedDocuments.AddRange(GetOpenedDocuments<CableDrawing>());
            openedDocuments.AddRange(GetOpenedDocuments<Nailboard>());
            openedDocuments.AddRange(GetOpenedDocuments<Report>());
            openedDocuments.AddRange(GetOpenedDocuments<Variant>());
            
            return openedDocuments;
        }

        /// <summary>
        /// Returns specific type of opened documents of project.
        /// </summary>
        /// <returns>List of opened documents.</returns>
        public List<T> GetOpenedDocuments<T>() where T : Document
        {
            try
            {
                Type flexType = null;

                // Maps each supported API document type to its core Flex type.
                if (typeof(T) == typeof(Workspace))
                {
                    flexType = typeof(FlexWorkspace);
                }
                else if (typeof(T) == typeof(Workdesk))
                {
                    flexType = typeof(FlexWorkdesk);
                }
                else if (typeof(T) == typeof(CableDrawing))
                {
                    flexType = typeof(FlexCableDrawing);
                }
                else if (typeof(T) == typeof(Nailboard))
                {
                    flexType = typeof(FlexNailboard);
                }
                else if (typeof(T) == typeof(Report))
                {
                    flexType = typeof(FlexReport);
                }
                else if (typeof(T) == typeof(Variant))
                {
                    flexType = typeof(FlexVariant);
                }

                if (flexType == null)
                {
                    // Any other T, such as Document itself or AttachedDocument, yields an empty
                    // list without touching the core object.
                    return new List<T>();
                }

                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                // Only documents whose core object reports IsOpened are kept.
                var openedDocuments = hpdObject.GetAllDocuments(flexType)
                    .Where(doc => doc.IsOpened).ToList();
                HpdAccessEnd(hpdObject);

                // The first non-public instance constructor of T is found by reflection and
                // invoked below with the document ID as its only argument, matching the internal
                // ID constructors of the document classes.
                var ctorInfo = typeof(T).GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance)
                    .FirstOrDefault();

                return openedDocuments
                    .Select(doc => (T) ctorInfo?.Invoke(new object[] {doc.ID}))
                    .ToList();
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets the active document in this project.
        /// </summary>
        /// <returns>Active document.</returns>
        public Document GetActiveDocument()
        {
            var openedDocuments = GetOpenedDocuments();

            // Returns null when no opened document has focus.
            return openedDocuments?.FirstOrDefault(document => document.HasFocus);
        }

        /// <summary>
        /// Saves project (do not show any dialog windows).
        /// </summary>
        public void Save()
        {
            try
            {
                // A Full read is required before saving. BeforeWrite then locks an unopened
                // project file or rejects a closed or read-only project.
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                BeforeWrite(hpdObject);
                hpdObject.SaveProject();
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                // FlexProjectErrorRenamingFile is named to the resolver along with the exception.
                throw ex.ResolveAllExceptions(typeof(FlexProjectErrorRenamingFile));
            }
        }

        /// <summary>
        /// Saves project as a template (do not show any dialog windows).
        /// </summary>
        /// <param name="directoryPath">The path of the directory where a template will be saved.</param>
        /// <param name="customFileName">Custom file name (if not specified a project name is used).</param>
        public void SaveAsTemplate(string directoryPath, string customFileName = null)
        {
            Validations.ValidateNonNullOrEmptyArguments(() => new[] { directoryPath });
            try
            {
                // The read/write check runs before any project access, and its message is carried
                // into OperationFailedException.
                if (!IOUtils.HpdCanReadWrite(out var errorMessage))
                {
                    throw new OperationFailedException(errorMessage);
                }

                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                // The file name is customFileName when given, otherwise the project name, and it
                // gets the "hxpt" extension via GetSavedFilePath.
                var filePath = HelperFunctions.GetSavedFilePath(directoryPath, customFileName ?? hpdObject.Name,
                    "hxpt");
                // A false result from the template save becomes OperationFailedException.
                if (!FlexProjectTemplate.SaveProjectTemplate(hpdObject, filePath))
                {
                    throw new OperationFailedException("Save project as template failed.");
                }
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Create backup file from current project.
        /// </summary>
        /// <param name="directoryPath">Path to the directory to create a file in.</param>
        /// <param name="fileName">Custom file name (if not specified a project name is used).</param>
        /// <exception cref="DirectoryNotFoundException">Thrown when directory does not exist.</exception>
        /// <exception cref="ProjectClosedException">Thrown when project is closed.</exception>
        public void Backup(string directoryPath, string fileName = null)
        {
            try
            {
                // Validation sits inside the try, so its exception also passes through
                // ResolveAllExceptions.
                Validations.ValidateNonNullOrEmptyArguments(() => new[] { directoryPath });

                if (!FlexIOBase.DirExists(directoryPath))
                {
                    throw new DirectoryNotFoundException($"Directory {directoryPath} does not exist.");
                }

                // Only the project that is currently open in the application can be backed up; the
                // check compares IDs, not paths.
                if (FlexProject.CurrentProject.ID != ID)
                {
                    throw new ProjectClosedException("Project must be open for creating backup.");
                }

                // The file name is fileName when given, otherwise the project name, and
                // GetBackupFileName gives it the "hxzproj" extension. The pack command itself
                // writes the file.
                var cmd = new CmdPackProject(directoryPath, GetBackupFileName(fileName ?? (string)Name.Value));
                cmd.Execute();
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Returns all Nailboard Display Configurations.
        /// </summary>
        /// <returns>List of display configurations.</returns>
        public List<NailboardDisplayConfigurationInfo> GetNailboardDisplayConfigurations()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Each display configuration is reduced to its ID as a string and its name.
                var configurations = hpdObject.NailboardDisplayConfigurationSet.DisplayConfigurations
                    .Select(n => new NailboardDisplayConfigurationInfo(n.ID.ToString(), n.Name)).ToList();
                HpdAccessEnd(hpdObject);
                return configurations;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Returns all Cable Drawing Display Configurations.
        /// </summary>
        /// <returns>List of display configurations.</returns>
        public List<CableDrawingDisplayConfigurationInfo> GetCableDrawingDisplayConfigurations()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                var configurations = hpdObject.CableDrawingDisplayConfigurationSet.DisplayConfigurations
                    .Select(n => new CableDrawingDisplayConfigurationInfo(n.ID.ToString(), n.Name)).ToList();
                HpdAccessEnd(hpdObject);
                return configurations;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Returns the default Display Configuration for the Nailboard.
        /// </summary>
        /// <returns>Display configuration for the Nailboard or null if it does not exist.</returns>
        public NailboardDisplayConfigurationInfo GetDefaultNailboardDisplayConfiguration()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // When the set has no default, null is returned.
                DisplayConfiguration configuration = hpdObject.NailboardDisplayConfigurationSet.DefaultDisplayConfiguration;
                if (configuration == null)
                {
                    return null;
                }

                // The returned info carries the ID as a string plus the name, the same shape as
                // GetNailboardDisplayConfigurations.
                var displayConfigInfo = new NailboardDisplayConfigurationInfo(configuration.ID.ToString(),
                    configuration.Name);
                HpdAccessEnd(hpdObject);
                return displayConfigInfo;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Returns the default Display Configuration for the Cable Drawing.
        /// </summary>
        /// <returns>Display configuration for the Cable Drawing or null if it does not exist.</returns>
        public CableDrawingDisplayConfigurationInfo GetDefaultCableDrawingDisplayConfiguration()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                DisplayConfiguration configuration =
                    hpdObject.CableDrawingDisplayConfigurationSet.DefaultDisplayConfiguration;
                if (configuration == null)
                {
                    return null;
                }

                // Same conversion as the Nailboard default: ID as a string plus name.
                var displayConfigInfo = new CableDrawingDisplayConfigurationInfo(configuration.ID.ToString(),
                    configuration.Name);
                HpdAccessEnd(hpdObject);
                return displayConfigInfo;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Creates a new empty variant and adds it to the project.
        /// </summary>
        /// <param name="name">Variant name.</param>
        /// <returns>Created variant or null if an error occurred.</returns>
        public Variant CreateVariant(string name)
        {
            try
            {
                // Checks run in this order: non-empty name, read-only state, then name uniqueness,
                // so no core write starts for a rejected name.
                Validations.ValidateNonNullOrEmptyArguments(() => new[] { name });

                if (IsOpenAsReadonly)
                {
                    throw new FileOpenedAsReadOnlyException();
                }

                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                // A variant with the same name makes the call throw DuplicateNameException; the
                // core's VariantExists decides what counts as the same.
                if (hpdObject.VariantExists(name))
                {
                    throw new DuplicateNameException("Variant with name '" + name + "' already exists.");
                }

                // BeforeWrite runs only after the duplicate check, so a duplicate name never locks
                // the file.
                BeforeWrite(hpdObject);
                var hpdVariant = hpdObject.CreateVariant(name);
                var variant = hpdVariant != null ? new Variant(hpdVariant.ID) : null;
                HpdAccessEnd(hpdObject);

                // When the core returns no variant, the call ends with OperationFailedException
                // rather than returning null.
                if (variant == null)
                {
                    throw new OperationFailedException();
                }

                // The structure update is raised with no document argument and only after the
                // variant exists.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null);

                return variant;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Creates a new attached document from a file and adds it to the project.
        /// </summary>
        /// <param name="path">Absolute path to file to open.</param>
        /// <returns>Created attached document or null if an error occurred.</returns>
        public AttachedDocument CreateAttachedDocument(string path)
        {
            try
            {
                Validations.ValidateNonNullOrEmptyArguments(() => new[] { path });
                // The source file must exist before the project is read.
                if (!FlexIOBase.FileExists(path))
                {
                    throw new FileNotFoundException(path);
                }

                if (IsOpenAsReadonly)
                {
                    throw new FileOpenedAsReadOnlyException();
                }

                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                // The target is the project location's "AttachedDocs" folder joined with the
                // source file name. Attaching "spec.pdf" fails when AttachedDocs already holds a
                // spec.pdf, whichever folder the new one comes from.
                if (FlexIOBase.FileExists(FlexIOBase.BuildPath(hpdObject.Location, "AttachedDocs",
                    FlexIOBase.GetFileName(path))))
                {
                    throw new ArgumentException("Attached document " + FlexIOBase.GetFileName(path) + " is already attached to this project.");
                }
                
                var hpdDocument = hpdObject.CreateAttachedDoc(path);
                var document = hpdDocument != null ? new AttachedDocument(hpdDocument.ID) : null;
                HpdAccessEnd(hpdObject);

                // A null core result ends in OperationFailedException rather than a null return.
                if (document == null)
                {
                    throw new OperationFailedException();
                }

                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null);

                return document;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Closes project, and all of its documents.
        /// </summary>
        public void Close()
        {
            try
            {
                // Closing is handed to the API singleton's OnProjectClose with this wrapper.
                HpdApi.GetInstance().OnProjectClose(this);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Gets or sets electrical options settings for this project.
        /// Available only that project, which has set up all logical projects and main project.
        /// </summary>
        public IList<ElectricalOptionSetting> ElectricalOptions
        {
            get
            {
                // After one successful read the cached list is returned as-is, without a new read
                // of the core object.
                if (_electricalOptions != null)
                {
                    return _electricalOptions;
                }

                FlexProject hpdObject = null;
                try
                {
                    // The cache is assigned before reading. If the read fails, the cache is reset
                    // so that a later call reads again.
                    _electricalOptions = new BindingList<ElectricalOptionSetting>();
                    // The cache already holds an empty list at this point. The catch resets it to
                    // null so the next call reads again.
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                    foreach (var option in hpdObject.ElOptions)
                    {
                        var apiOption = new ElectricalOptionSetting(option.Id, option.Name, option.Description);
                        // A property change on any single option writes the whole cached list back
                        // through ElOptionSettingChanged.
                        apiOption.PropertyChanged += ElOptionSettingChanged;
                        _electricalOptions.Add(apiOption);
                    }
                    _electricalOptions.RaiseListChangedEvents = true;
                    // List-level changes (add, remove, replace) are written back through
                    // ChangeElectricalOptions.
                    _electricalOptions.ListChanged += ChangeElectricalOptions;
                    return _electricalOptions;
                }
                catch (Exception ex)
                {
                    _electricalOptions = null;
                    throw ex.ResolveAllExceptions();
                }
                finally
                {
                    // HpdAccessEnd accepts null, so this finally block also works when
                    // HpdAccessBegin threw.
                    HpdAccessEnd(hpdObject);
                }
            }
            set
            {
                FlexProject hpdObject = null;
                try
                {
                    // A null list is rejected before the project is read; the validation failure
                    // is resolved like any other error.
                    Validations.ValidateNonNullArguments(() => new[] { value });
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                    BeforeWrite(hpdObject);
                    // The core list is replaced in full, each entry converted by
                    // CreateHpdElOption. The setter does not touch _electricalOptions, so an
                    // existing cache stays the list the getter returns.
                    hpdObject.ElOptions.Clear();
                    hpdObject.ElOptions.AddRange(value.Select(o => o.CreateHpdElOption()));
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
                finally
                {
                    HpdAccessEnd(hpdObject);
                }
            }
        }

        /// <summary>
        /// Each access creates a new controller, constructed without any reference to this project.
        /// </summary>
        public NailboardDisplayConfigurationsController NailboardDisplayConfigurations =>
            new NailboardDisplayConfigurationsController();

        /// <summary>
        /// Like the Nailboard property, a new controller is made on every access.
        /// </summary>
        public CableDrawingDisplayConfigurationsController CableDrawingDisplayConfigurations =>
            new CableDrawingDisplayConfigurationsController();

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Only the ID is passed to the base; core data is looked up and read lazily through
        /// HpdAccessBegin.
        /// </summary>
        internal Project(string id) : base(id)
        {
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// The int comparison and the cast below treat ApiDataReaderRequest, DataReaderStatus and
        /// the core DataReaderRequest as sharing numeric values. For example, an object at Common
        /// that is asked for Full has its data disposed (Common is above Empty) and is read again
        /// at Full. An object at Empty is read without disposal. An object already at or above the
        /// request is returned untouched.
        /// </summary>
        internal FlexProject HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The core object is looked up by the stored _ID on every call, never held in a field.
            var hpdObject = SelfControler<FlexProject>.FindInstance(_ID);
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Object with this ID (" + _ID + ") does not exist.");
            }

            if ((int)hpdObject.ReaderStatus < (int)dataRequest)
            {
                if (hpdObject.ReaderStatus > DataReaderStatus.Empty)
                {
                    hpdObject.DisposeData();
                }

                hpdObject.Read((QUADATO.Harness.ProjectCore.DataReaderRequest)dataRequest);
            }

            return hpdObject;
        }

        /// <summary>
        /// Accepts null so callers can run it from finally blocks whatever HpdAccessBegin did.
        /// </summary>
        internal void HpdAccessEnd(FlexProject hpdObject)
        {
            if (hpdObject != null)
            {
                // Only data loaded in writer mode is released. Lower reader levels stay loaded for
                // later calls.
                if (hpdObject.ReaderStatus == DataReaderStatus.Writer)
                {
                    hpdObject.DisposeData();
                }
                // _ID is reassigned from the core object so later lookups use the ID it now
                // reports.
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Returns the core settings object itself after a Full read, unlike Settings, which wraps
        /// it in the API type.
        /// </summary>
        internal QUADATO.Harness.Core.Settings.ProjectSettings GetProjectSettings()
        {
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                var settings = hpdObject.Settings;
                HpdAccessEnd(hpdObject);
                return settings;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// A project that is not opened reports false here, so members that check this still reach
        /// BeforeWrite, which deals with unopened projects.
        /// </summary>
        internal bool IsOpenAsReadonly
        {
            get
            {
                FlexProject hpdObject = null;
                try
                {
                    hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                    if (!hpdObject.IsOpened)
                    {
                        return false;
                    }
                    return hpdObject.IsOpenAsReadOnly;
                }
                catch (Exception ex)
                {
                    throw ex.ResolveAllExceptions();
                }
                finally
                {
                    HpdAccessEnd(hpdObject);
                }
            }
        }

        /// <summary>
        /// Returns all library connections for this project.
        /// </summary>
        /// <returns>Library connections for this project.</returns>
        public IEnumerable<BaseLibraryConnection> GetProjectLibraryConnections()
        {
            var libraryConnections = new List<BaseLibraryConnection>();
            try
            {
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                // Yields one entry per stored path, in stored order. A path whose file cannot be
                // loaded or whose connection cannot be created still appears as a
                // NotAvailableConnection.
                foreach (var path in hpdObject.LibConnections)
                {
                    var connection = QUADATO.Harness.Core.Library.Connection.LoadFromFile(path);
                    if (connection != null)
                    {
                        try
                        {
                            libraryConnections.Add(BaseLibraryConnection.CreateConnection(connection));
                        }
                        catch (FileNotFoundException)
                        {
                            libraryConnections.Add(new NotAvailableConnection(path));
                        }
                    }
                    else
                    {
                        libraryConnections.Add(new NotAvailableConnection(path));
                    }
                }

                HpdAccessEnd(hpdObject);
                return libraryConnections;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Adds particular library connection to this project (not activates it).
        /// </summary>
        /// <param name="connection">Library connection to add.</param>
        public void AddLibraryConnection(BaseLibraryConnection connection)
        {
            try
            {
                // Read-only state is checked before the project data is read and locked.
                if (IsOpenAsReadonly)
                {
                    throw new FileOpenedAsReadOnlyException();
                }

                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                BeforeWrite(hpdObject);
                // Adding a path that is already listed changes nothing and raises no event.
                if (!hpdObject.LibConnections.Contains(connection.ConnectionPath))
                {
                    hpdObject.LibConnections.Add(connection.ConnectionPath);
                    
                    // The path is also added to the application-wide library list when missing
                    // there, so the library list outside the project includes it.
                    if (!CoreSettings.Common.Libraries.Contains(connection.ConnectionPath))
                    {
                        CoreSettings.Common.Libraries.Add(connection.ConnectionPath);
                    }

                    // Library_Changed is raised with the connection object, and only when the path
                    // was actually added.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Library_Changed, connection);
                }
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Adds particular library connection to this project (not activates it).
        /// </summary>
        /// <param name="connectionFilePath">File path to library connection to add.</param>
        public void AddLibraryConnection(string connectionFilePath)
        {
            try
            {
                // Checks run in order: non-empty path, file exists, "hxcn" extension, project not
                // read-only. Loading the connection file comes only after all of them pass.
                Validations.ValidateNonNullOrEmptyArguments(() => new[] { connectionFilePath });

                if (!FlexIOBase.FileExists(connectionFilePath))
                {
                    throw new FileNotFoundException(connectionFilePath);
                }

                if (FlexIOBase.GetExtension(connectionFilePath) != "hxcn")
                {
                    throw new FileExtensionException("Connection should have 'hxcn' extension.");
                }

                if (IsOpenAsReadonly)
                {
                    throw new FileOpenedAsReadOnlyException("Project is open as read-only");
                }

                var connection = BaseLibraryConnection.CreateConnection(QUADATO.Harness.Core.Library.Connection.LoadFromFile(connectionFilePath));
                // The overload taking a connection object checks read-only state again and
                // performs the actual add.
                AddLibraryConnection(connection);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Removes particular library connection from this project (without disconnect).
        /// </summary>
        /// <param name="connection">Library connection to remove.</param>
        public void RemoveLibraryConnection(BaseLibraryConnection connection)
        {
            try
            {
                if (IsOpenAsReadonly)
                {
                    throw new FileOpenedAsReadOnlyException();
                }

                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                BeforeWrite(hpdObject);
                // Removing a path that is not listed does nothing and raises no event.
                if (hpdObject.LibConnections.Contains(connection.ConnectionPath))
                {
                    hpdObject.LibConnections.Remove(connection.ConnectionPath);

                    // The path is also removed from the application-wide library list.
                    if (CoreSettings.Common.Libraries.Contains(connection.ConnectionPath))
                    {
                        CoreSettings.Common.Libraries.Remove(connection.ConnectionPath);
                    }
                    
                    // When the project's active library is no longer in its list, for example
                    // because the removed path was the active one, the provider and the actual
                    // library are cleared without library events.
                    if (!hpdObject.LibConnections.Contains(hpdObject.ActiveLibrary))
                    {
                        LibrarySystem.ClearLibraryProvider_NoEvents();
                        CoreSettings.ClearActualLibrary();
                    }

                    // Library_Changed is raised with the removed connection after the lists and
                    // provider are settled.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.Library_Changed, connection);
                }
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Connect to the library.
        /// </summary>
        /// <param name="connection">Library connection [e.g. received from GetProjectLibraryConnections().]</param>
        /// <param name="password">Password of this library connection. Is usually set to null (an empty password).</param>
        /// <param name="rememberPassword">If this is set to true, the password will be stored to a hidden file.</param>
        /// <exception cref="NoActiveLibraryException">Thrown when there is no active library.</exception>
        /// <exception cref="FileOpenedAsReadOnlyException">Thrown when project is in a read-only mode.</exception>
        /// <exception cref="ServerDisconnectionException">Thrown when server in nor available.</exception>
        /// <exception cref="UnexpectedServerErrorException">Thrown when there is unexpected server error.</exception>
        /// <exception cref="FileNotFoundException">Thrown when library does not exist.</exception>
        /// <exception cref="FlexSecurityException">Thrown when access or database security exception occured.</exception>
        /// <exception cref="LibraryProviderWrongVersionException">Thrown when version of CSV library is different.</exception>
        /// <exception cref="LibraryProviderGreaterVersionException">Thrown when version of CSV library is greater then API version.</exception>
        /// <exception cref="LibraryProviderBaseException">Thrown when error occured before entity library.</exception>
        public void ConnectToLibrary(BaseLibraryConnection connection, string password = null, bool rememberPassword = false)
        {
            // The user name is passed as null for connections that take only a password.
            ConnectToLibraryInternal(connection, null, password, rememberPassword);
        }

        /// <summary>
        /// Connect to the library.
        /// </summary>
        /// <param name="connection">Library connection [e.g. received from GetProjectLibraryConnections().]</param>
        /// <param name="userName">Name of user with password of this library connection.</param>
        /// <param name="password">Password of this library connection. Is usually set to null (an empty password).</param>
        /// <param name="rememberPassword">If this is set to true, the password will be stored to a hidden file.</param>
        /// <exception cref="NoActiveLibraryException">Thrown when there is no active library.</exception>
        /// <exception cref="FileOpenedAsReadOnlyException">Thrown when project is in a read-only mode.</exception>
        /// <exception cref="ServerDisconnectionException">Thrown when server in nor available.</exception>
        /// <exception cref="UnexpectedServerErrorException">Thrown when there is unexpected server error.</exception>
        /// <exception cref="FileNotFoundException">Thrown when library does not exist.</exception>
        /// <exception cref="FlexSecurityException">Thrown when access or database security exception occured.</exception>
        /// <exception cref="LibraryProviderWrongVersionException">Thrown when version of CSV library is different.</exception>
        /// <exception cref="LibraryProviderGreaterVersionException">Thrown when version of CSV library is greater then API version.</exception>
        /// <exception cref="LibraryProviderBaseException">Thrown when error occured before entity library.</exception>
        public void ConnectToLibrary(BaseLibraryConnection connection, string userName, string password, bool rememberPassword = false)
        {
            ConnectToLibraryInternal(connection, userName, password, rememberPassword);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Raises Project_Refresh carrying the changed core document; called by the setters after
        /// they write a value.
        /// </summary>
        internal override void AfterChangeProperty(IFlexStudioDocument document)
        {
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh, null, document);
        }

        /// <summary>
        /// Raises Project_Structure_Update carrying the core document, for changes that affect the
        /// project's structure rather than a single value.
        /// </summary>
        private void ChangeStructure(IFlexStudioDocument document)
        {
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Structure_Update, null, document);
        }

        private void ConnectToLibraryInternal(BaseLibraryConnection connection, string userName, string password, bool rememberPassword)
        {
            try
            {
                // The extension check runs first, before the existence check and before any
                // project access.
                if (FlexIOBase.GetExtension(connection.ConnectionPath) != "hxcn")
                {
                    throw new FileExtensionException("Library should have 'hxcn' extension.");
                }

                // A NotAvailableConnection from GetProjectLibraryConnections, or a connection
                // whose file has since disappeared, is reported as file not found.
                if (connection is NotAvailableConnection || !FlexIOBase.FileExists(connection.ConnectionPath))
                {
                    throw new FileNotFoundException(connection?.ConnectionPath);
                }
                
                if (IsOpenAsReadonly)
                {
                    throw new FileOpenedAsReadOnlyException("Project is open as read-only");
                }
                
                // Credentials are tested before the project is touched, so a failed test leaves
                // the active library and connection lists unchanged.
                connection.TestPassword(userName, password, rememberPassword);
                
                var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                BeforeWrite(hpdObject);

                // The opened and read-only checks repeat here because BeforeWrite may have just
                // opened the project through Lock.
                if (!hpdObject.IsOpened)
                {
                    throw new ProjectClosedException();
                }

                if (hpdObject.IsOpenAsReadOnly)
                {
                    throw new FileOpenedAsReadOnlyException();
                }

                // The active library is set on the project, and the path is added to the project
                // list and the application-wide list, before the provider is loaded. A later load
                // failure leaves these changes in place.
                hpdObject.ActiveLibrary = connection.ConnectionPath;
                
                if (!hpdObject.LibConnections.Contains(connection.ConnectionPath))
                {
                    hpdObject.LibConnections.Add(connection.ConnectionPath);
                }

                if (!CoreSettings.Common.Libraries.Contains(connection.ConnectionPath))
                {
                    CoreSettings.Common.Libraries.Add(connection.ConnectionPath);
                }
                
                // Replaces the application's library provider with one built from this connection
                // and the given credentials.
                LibrarySystem.ChangeLibraryProvider(connection.GetHarnessConnection(userName, password));

                // A failure recorded during provider loading is rethrown here, so it reaches the
                // caller through the resolver like other errors.
                if (LibrarySystem.LoadException != null)
                {
                    throw LibrarySystem.LoadException;
                }
                
                // Library_Changed is raised twice, once with the path string and once with the
                // connection object.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Library_Changed, connection.ConnectionPath);
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Library_Changed, connection);

                // Called only after the provider loaded without a recorded exception.
                connection.ResaveConnection();
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions(typeof(LibraryProviderWrongVersionException),
                    typeof(FlexSecurityException), typeof(LibraryProviderGreaterVersionException),
                    typeof(LibraryProviderBaseException));
            }

            // Runs outside the try, only after a successful connect, so _activeConnection wraps
            // the provider that was just loaded.
            SetActiveConnection();
        }

        /// <summary>
        /// Keeps _activeConnection in line with the application-wide actual library. If that
        /// library is not among this project's connections, or its file is unavailable, the
        /// provider and the actual library are cleared, and _activeConnection is set to null.
        /// Otherwise the existing instance is updated rather than replaced, so references handed out
        /// earlier stay current.
        /// </summary>
        private void SetActiveConnection()
        {
            try
            {
                var actualLibConnection = CoreSettings.GetActualLibrary();
                // Matching is an exact string comparison of connection paths.
                // GetProjectLibraryConnections loads every listed connection file on each call.
                var projectConnection = GetProjectLibraryConnections()
                    .FirstOrDefault(c => c.ConnectionPath.Equals(actualLibConnection));

                if (projectConnection == null || projectConnection is NotAvailableConnection)
                {
                    LibrarySystem.ClearLibraryProvider_NoEvents();
                    CoreSettings.ClearActualLibrary();
                    _activeConnection = null;
                }
                else
                {
                    var libraryProvider = LibrarySystem.Provider;
                    if (libraryProvider == null)
                    {
                        // The project lists the actual library but no provider is loaded, which is
                        // reported as NoActiveLibraryException.
                        throw new NoActiveLibraryException();
                    }

                    if (_activeConnection == null)
                    {
                        _activeConnection = new ActiveLibraryConnection(projectConnection, libraryProvider);
                    }
                    else
                    {
                        _activeConnection.UpdateConnection(projectConnection, libraryProvider);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        private void ChangeElectricalOptions(object sender, ListChangedEventArgs e)
        {
            // The whole list that raised the event is written back through the setter, followed by
            // a Project_Refresh carrying the core object.
            ElectricalOptions = sender as IList<ElectricalOptionSetting>;
            var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh, null, hpdObject);
        }

        private void ChangeUserDefinedProperties(object sender, ListChangedEventArgs e)
        {
            // Reassigning through the setter reruns the duplicate check on the whole list, so a
            // duplicate added to the returned list throws from within the list operation.
            UserDefinedProperties = sender as IList<UserDefinedProperty>;
            var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh, null, hpdObject);
        }

        /// <summary>
        /// Any change to a single option writes the whole cached list, not just the changed option.
        /// </summary>
        private void ElOptionSettingChanged(object sender, PropertyChangedEventArgs e)
        {
            ElectricalOptions = _electricalOptions;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Guards every write. An unopened project must still exist on disk, must carry the same
        /// last-modified time as when it was read, and must lock without error. After that the
        /// project must be open and not read-only.
        /// </summary>
        private void BeforeWrite(FlexProject project)
        {
            if (!project.IsOpened)
            {
                if (!FlexIOBase.FileExists(project.Path))
                {
                    throw new FileNotFoundException(project.Path);
                }

                var fileTime = FlexIOBase.GetFileTime(project.Path, FILE_TIME.LAST_MODIFIED);
                // Both times are compared as strings, so they must match at the precision of their
                // text form.
                if (fileTime.ToString() != project.CommonProps.LastModified.ToString())
                {
                    throw new FileChangedBeforeException();
                }

                // A non-null result from Lock counts as failure and becomes FileLockedException.
                if (project.Lock() != null)
                {
                    throw new FileLockedException();
                }
            }

            // Checked again after locking; a project that is still not open is rejected as closed.
            if (!project.IsOpened)
            {
                throw new ProjectClosedException();
            }

            if (project.IsOpenAsReadOnly)
            {
                throw new FileOpenedAsReadOnlyException();
            }
        }

        /// <summary>
        /// Gives a name the "hxzproj" extension: when GetExtension reports an extension it is
        /// replaced, otherwise one is appended. For example, a plain project name becomes that name
        /// plus ".hxzproj".
        /// </summary>
        private string GetBackupFileName(string fileName)
        {
            if (!string.IsNullOrEmpty(FlexIOBase.GetExtension(fileName)))
            {
                return FlexIOBase.ChangeExtension(fileName, "hxzproj");
            }
            return FlexIOBase.AddExtension(fileName, "hxzproj");
        }

        #endregion

        #region Operators and converters

        public static bool operator ==(Project project1, Project project2)
        {
            // Two references to the same instance, including two nulls, are equal.
            if (ReferenceEquals(project1, project2))
            {
                return true;
            }

            // A null left side with a non-null right side is unequal. A null right side reaches
            // Equals, which returns false.
            if (ReferenceEquals(project1, null))
            {
                return false;
            }

            return project1.Equals(project2);
        }

        public static bool operator !=(Project project1, Project project2)
        {
            return !(project1 == project2);
        }

        /// <summary>
        /// Equality depends only on ID, so two wrappers created separately for the same project are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var project = obj as Project;

            if (project == null)
            {
                return false;
            }

            return ID == project.ID;
        }

        /// <summary>
        /// The hash is built from ID only, matching Equals: the result is 23 × 29 plus the ID's
        /// hash code, with any overflow wrapping inside the unchecked block.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hash = 23;
                hash = hash * 29 + ID.GetHashCode();
                return hash;
            }
        }

        #endregion
    }
}
