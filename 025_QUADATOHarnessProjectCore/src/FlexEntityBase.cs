/*
 * Provides the shared base for document entities kept in FlexIO files. Each file holds a header
 * chunk, a common-properties chunk and a preview chunk, next to whatever a derived type writes in
 * WriteData. Reading runs Read, then ReadCommonData, then ReadEnvironmentData, then the derived
 * ReadData, and raises _readerStatus from Common to Metadata or Full; it reuses the writer held
 * since Lock or opens a short-lived reader. Writing runs WriteData, Upgrade and WriteCommonData,
 * then either finalizes a writer it opened itself or only flushes the held one. The held writer in
 * _flxWriter decides whether the entity counts as opened and which rename and backup steps may
 * run. _backupMode is switched around each read of the abstract Path, so Path is evaluated under
 * the Backup, TryBackup or Save mode and then set back to Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core.Serialization.FlexStream;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    ///<para>Base class for all serializable Flex entities - such as FlexProject, FlexPage, FlexDesigner, FlexDevice, FlexWire etc.</para>
    ///<para>Uses file serialization techniques, which are provided by the FlexIO libraries. As such the derived types should be
    ///declared in such as way, that will implement requirements of these underlying libraries.</para>
    ///<para>The entity can be opened "exclusively" for writing (so no one else can modify it in that time).</para>
    ///<para>This class provides many functionalities that are shared by most of the types used in FlexStudio.</para>
    ///<para>
    ///<list type="bullet">
    ///<item><description>An instance of the entity can be declared to be "read only", which will give the instance permissions to read data, but not save data that were accidentally modified in that entity.</description></item>
    ///<item><description>A shared access marker is assigned to this entity, as per FlexIO requirements.</description></item>
    ///</list></para></summary>
    public abstract class FlexEntityBase<T> : SelfControler<T>, IFlexStudioDocument, ICommonDocProps, IProjectFilesAgent, INotifyPropertyChanged where T : FlexEntityBase<T>
    {
        #region Private Fields       

        //Backup mode
        protected enum BackupMode { Save, Backup, TryBackup , Derrivation  };
        
        //Lock flag
        public const string LOCK_UNDEF_ERR = "???";
        //Data common for all entities
        private const string COMMON_DATA = "common";
        //Preview data chunk
        private const string PREVIEW = "preview";
        //The header data chunk
        private const string HEADER = "header";
        //Debug purpose string
        protected const string DEBUG_ID = "id";

        //Entity version        
        protected System.Version _version;
        //Minimum required compatibility version
        protected System.Version _compatibilityVersion;
        //Backup mode
        protected BackupMode _backupMode;

        //Common data reader status
        protected DataReaderStatus _readerStatus;
        //Related FlexWriter instance
        private IFlexWriter _flxWriter;
        //Opened state
        private bool _isOpened;
        //Read only state
        private bool _isReadOnly;
        //Active document flag
        private bool _hasFocus;
        // Trial/Edu
        private bool _trial;
        /// <summary>
        /// Set from the educational licence flag of the file header in ReadCommonData; like _trial,
        /// it decides in ReadEnvironmentData whether the running licence may open the document, and
        /// feeds CanSaveInNonCommercial.
        /// </summary>
        private bool _edu;
        /// <summary>
        /// Passed into the Header written by WriteCommonData; Write(bool) sets it only for the
        /// length of one write and then puts the previous value back.
        /// </summary>
        private bool _noUI;
        //Commondata - name, preview image    
        [NonSerialized]
        protected CommonDocProps _commonDocProps;

        /// <summary>
        /// Copied from the header on read and written back unchanged into the next header, so the
        /// value survives every save of the file.
        /// </summary>
        private string _createdSN = string.Empty;

        #endregion

        #region Abstract Members

        /// <summary>
        /// Evaluated many times while _backupMode is switched, so it is read again after each mode
        /// or name change instead of being cached in this class.
        /// </summary>
        public abstract string Path { get; }

        /// <summary>
        /// Prefixes the localisation keys of the "CannotBeRead" messages built in
        /// GetDocumentErrorMessages and ReadEnvironmentData.
        /// </summary>
        public abstract string MsgPrefix { get; }

        public abstract string GetFileExtension();

        /// <summary>
        /// Abstract location of the owning project; derived types supply it.
        /// </summary>
        public abstract string ProjectLocation { get; }

        /// <summary>
        /// Abstract link to the owning FlexProject; derived types decide how it is stored.
        /// </summary>
        public abstract FlexProject Project { get; set; }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised with the same event arguments whenever a property of the current CommonDocProps
        /// object changes, through OnCommonDocPropsChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised by OnSaved only after Write has written all chunks and finalized or flushed the
        /// writer; a failed write does not raise it.
        /// </summary>
        public event DocSavedEventHandler DataSaved;

        #endregion

        #region Public Properties
        /// <summary>
        /// Starts as 1.0, becomes the header version on read and the executing assembly version on
        /// each write.
        /// </summary>
        public System.Version Version
        {
            // May be replaced by another Version object on read or write.
            get { return _version; }
        }

        /// <summary>
        /// Starts as 1.0 and is replaced by the header value on read.
        /// </summary>
        public System.Version CompatibilityVersion
        {
            // May be replaced by another Version object on read.
            get { return _compatibilityVersion; }
        }

        /// <summary>
        /// Asks FlexProject.CurrentProject for a parent revision, so a current project must be set
        /// before this is read.
        /// </summary>
        public bool IsRevision
        {
            // Needs FlexProject.CurrentProject to be set.
            get
            {
                // True exactly when the current project reports a parent revision for this entity.
                if (FlexProject.CurrentProject.GetParentRevision(this) == null)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Like IsRevision, this relies on FlexProject.CurrentProject being set.
        /// </summary>
        public bool HasRevision
        {
            // Delegates to the current project's RevisionExists for this entity.
            get { return (FlexProject.CurrentProject.RevisionExists(this)); }
        }

        /// <summary>
        /// Plain flag with no side effects; the class itself never reads it.
        /// </summary>
        public bool HasFocus
        {
            // Returns the stored focus flag.
            get { return _hasFocus; }
            // Sets the focus flag only; nothing is raised.
            set { _hasFocus = value; }
        }
        #endregion

        /// <summary>
        /// Builds the in-memory defaults used before any file is read: both versions 1.0, fresh
        /// common properties tied to this entity's ID, event forwarding from those properties, and
        /// Save as the backup mode.
        /// </summary>
        public FlexEntityBase()
        {
            // The base SelfControler has already assigned _ID by the time this runs, since its
            // value is logged here.
            Log.WriteVerbose("EntityConstr: {0}, ID: {1}", new object[2] { this.ToString(), this._ID});
            // Default version until a header is read or a write stamps the assembly version.
            _version = new System.Version(1, 0);
            // Default compatibility version until a header is read.
            _compatibilityVersion = new System.Version(1, 0);
            // Fresh common properties; ReadCommonData later replaces this object with the
            // deserialized one.
            _commonDocProps = new CommonDocProps();
            // Ties the common properties to this entity's ID; ChangeID and ReadCommonData keep it
            // in step later.
            _commonDocProps.ParentID = _ID;
            // Forwards the common properties' changes as this entity's PropertyChanged.
            this._commonDocProps.PropertyChanged += OnCommonDocPropsChanged;
            // Starting in Save mode gives an empty backup prefix until a backup operation switches
            // it.
            _backupMode = BackupMode.Save;
        }

        /// <summary>
        /// The first argument is true only when the header carried neither the trial nor the
        /// educational flag; the decision itself is left to Lamparna together with the document
        /// name.
        /// </summary>
        public bool CanSaveInNonCommercial()
        {
            // Delegates to Lamparna with the licence-free flag and the current name.
            return Lamparna.CanSaveInNonCommercial(!_trial && !_edu, this.Name);
        }

        /// <summary>
        /// Read straight from the current common properties, which ReadCommonData may replace.
        /// </summary>
        public FlexDocType Type
        {
            // Returns the type stored in the current common properties.
            get { return _commonDocProps.Type; }
        }

        /// <summary>
        /// Reads and writes the name held in the common properties; the setter raises
        /// PropertyChanged through the forwarded event. WriteAs, RenameAndWrite and RenameBackup
        /// change this value before reading Path.
        /// </summary>
        [Common.Uvp.UvpPropertyAttribute("DocumentName", "pgnName", "pgdName", "PropGrid")]
        public virtual String Name
        {
            // Returns the name held in the current common properties.
            get { return _commonDocProps.Name; }
            // Writes into the common properties; the forwarded event may raise PropertyChanged.
            set { _commonDocProps.Name = value; }
        }

        /// <summary>
        /// Exposes the live common-properties object; the reference changes after each
        /// ReadCommonData, so callers holding an older reference see stale data.
        /// </summary>
        public CommonDocProps CommonProps
        {
            // Returns the current object, not a copy.
            get { return _commonDocProps; }
        }
        #region Property props

        /// <summary>
        /// Read-only view for the property grid; the value comes from the deserialized common
        /// properties.
        /// </summary>
        [UvpPropertyAttribute("CreatedBy", "pgnCreatedBy", "pgdCreatedBy", "PropGrid")]
        public string CreatedBy
        {
            // Returns the creator held in the common properties.
            get { return _commonDocProps.CreatedBy; }
        }

        /// <summary>
        /// Formatted with DateTime.ToString, so the text follows the current culture;
        /// ReadCommonData takes this date from the file system, not from the stored properties.
        /// </summary>
        [UvpPropertyAttribute("CreatedDate", "pgnCreatedDate", "pgdCreatedDate", "PropGrid")]
        public string CreatedDate
        {
            // Culture-dependent text of the creation date.
            get { return _commonDocProps.CreatedDate.ToString(); }
        }

        /// <summary>
        /// Raw creation time as read from the file system on the last ReadCommonData.
        /// </summary>
        public System.DateTime CreatedDateDateTime
        {
            // Returns the stored creation time.
            get { return _commonDocProps.CreatedDate; }
        }

        /// <summary>
        /// Returns the list held by the common properties, so edits go straight into the data
        /// written by WriteCommonData.
        /// </summary>
        [UvpPropertyAttribute("CustomProperties", "pgnCustomProperties", "pgdCustomProperties", "PropGrid")]
        public List<Property> CustomProperties
        {
            // The live list, not a copy.
            get { return _commonDocProps.CustomProps; }
        }
        /// <summary>
        /// Read-only description from the common properties.
        /// </summary>
        [UvpPropertyAttribute("Description", "pgnDescription", "pgnDescription", "PropGrid")]
        public string Description
        {
            // Returns the stored description.
            get { return _commonDocProps.Description; }
        }

        /// <summary>
        /// Set to IdentitySettings.CurrentUser on every Write and Release with a held writer; on
        /// read it falls back to the file owner only when the stored value is null.
        /// </summary>
        [UvpPropertyAttribute("LastModifiedBy", "pgnLastModifiedBy", "pgnLastModifiedBy", "PropGrid")]
        public string LastModifiedBy
        {
            // Returns the stored last editor.
            get { return _commonDocProps.LastModifiedBy; }
        }

        /// <summary>
        /// Culture-dependent text of the last modification time, which Write, Release and
        /// ReadCommonData refresh from the file system.
        /// </summary>
        [UvpPropertyAttribute("LastModified", "pgnLastModified", "pgnLastModified", "PropGrid")]
        public string LastModified
        {
            // Text form of the stored modification time.
            get { return _commonDocProps.LastModified.ToString(); }
        }

        /// <summary>
        /// Raw modification time as last refreshed from the file system.
        /// </summary>
        public System.DateTime LastModifiedDateTime
        {
            // Returns the stored modification time.
            get { return _commonDocProps.LastModified; }
        }

        /// <summary>
        /// Guards against a null properties object: the getter returns an empty string and the
        /// setter does nothing.
        /// </summary>
        [UvpPropertyAttribute("RevisionNr", "pgnRevisionNr", "pgnRevisionNr", "PropGrid")]
        public string RevisionText
        {
            // Empty text when no properties object exists.
            get
            {
                // Guard for a missing properties object.
                if (_commonDocProps == null)
                    return String.Empty;
                // Returns the stored revision text.
                return _commonDocProps.RevisionText;
            }
            // Silently ignores the value when no properties object exists.
            set
            {
                // Guard for a missing properties object.
                if(_commonDocProps != null)
                    _commonDocProps.RevisionText = value;
            } 
        }
        #endregion Property props

        #region Private Methods

        /// <summary>
        /// Re-raises a change of the common properties as a change of this entity, passing the same
        /// event arguments so the property name is kept.
        /// </summary>
        private void OnCommonDocPropsChanged(Object sender, PropertyChangedEventArgs eventArgs)
        {
            // Raised only when someone has subscribed.
            PropertyChanged?.Invoke(this, eventArgs);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the Opened state.
        /// Opened entities can be only modified by "Write" command. No one else can read from or write data to an open entity.
        /// </summary>
        public bool IsOpened
        {
            // The entity also counts as opened while a writer is held, even when the flag was
            // never set, so the setter alone cannot clear the opened state.
            get { return ((_isOpened) || (_flxWriter != null)); }
            // Sets only the flag; a held writer still keeps the entity opened.
            set { _isOpened = value; }
        }

        /// <summary>
        /// Gets or sets the Read Only state.
        /// Read Only entities cannot be written, but can only be read.
        /// </summary>
        public bool IsOpenAsReadOnly
        {
            // Returns the read-only flag.
            get { return _isReadOnly; }
            // WriteAs clears this flag itself after a successful save under a new name.
            set { _isReadOnly = value; }
        }

        /// <summary>
        /// Plain flag; this class never reads or sets it.
        /// </summary>
        public bool IsReadOnlyFromBackup { get; set; }

        /// <summary>
        /// Gets a value indicating whether the file is write protected
        /// </summary>
        public virtual bool IsFilesystemReadOnly
        {
            // Any exception while checking the file is treated as write protected.
            get
            {
                // Errors fall through to the catch below.
                try
                {
                    // Asks FlexIOBase about the current Path.
                    return FlexIOBase.IsReadonly(this.Path);
                }
                catch (Exception) { return true; }
            }
        }

        /// <summary>
        /// Gets current data reader status
        /// </summary>
        public DataReaderStatus ReaderStatus
        {
            // Returns the current status.
            get { return _readerStatus; }
        }

        /// <summary>
        /// The read error of this document (empty when it was read or is another document).
        /// </summary>
        public virtual string GetDocumentErrorMessages(string docId)
        {
            // A message is produced only for this entity's own ID and only after a failed read;
            // any other document ID or status gives an empty string.
            if (docId != _ID || _readerStatus != DataReaderStatus.Failed)
                return string.Empty;
            // The localised "CannotBeRead" text, looked up under the MsgPrefix key.
            return LRS.Instance["Studio", MsgPrefix + "CannotBeRead", MsgPrefix + "CannotBeRead"];
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Opens and keeps a writer on Path so no one else can write the file. Returns null on
        /// success or when a writer is already held, the owner text when the file is opened
        /// elsewhere, an empty string on a format error (the file is then locked with LockFile),
        /// and LOCK_UNDEF_ERR for any other failure.
        /// </summary>
        public virtual string Lock()
        {
            // Verbose trace of the lock attempt.
            Log.WriteVerbose("EntityLock: {0}, ID: {1}", new object[2] { this.ToString(), this._ID });
            // Only takes a new writer when none is held.
            if (_flxWriter == null)
            {
                // Each failure maps to its own return value below.
                try
                {
                    // The last argument false means the existing file is updated rather than
                    // deleted first.
                    _flxWriter = OpenUpdate(Path, FlexStreamFileType.Project, false, 512, false);
                }
                catch (  FileManager.FileAlreadyOpened e )
                {
                    // The owner reported by FileManager tells the caller who holds the file.
                    return e.Owner;
                }
                catch(FormatException e)
                {
                    // The file cannot be parsed as a stream, but it is still locked at file level
                    // and the caller gets an empty string rather than null.
                    LockFile(Path);
                    // Logged; the empty string follows.
                    Log.WriteException(e, true);
                    // Empty string marks the format-error case.
                    return string.Empty;
                }
                catch (Exception e)
                {
                    // Logged; the generic error text follows.
                    Log.WriteException(e, true);
                    // Generic error text for unknown failures.
                    return LOCK_UNDEF_ERR;
                }
                // Success: the writer stays held until Release, Write's own finalization or
                // WriteAs replaces it.
                return null;
            }
            // A writer is already held, which counts as locked.
            return null;
        }

        /// <summary>
        /// Tells whether a read of the requested depth would still add data. Common allows Metadata
        /// or Full, Metadata allows only Full, Full allows nothing, and every other status (such as
        /// Empty or Failed) allows any request.
        /// </summary>
        public bool CanRead( DataReaderRequest readRequest )
        {
            // Decides on the current status.
            switch (ReaderStatus)
            {
                // Only the common data is loaded.
                case DataReaderStatus.Common:
                    // Either deeper request would add data.
                    return (readRequest == DataReaderRequest.Metadata) || (readRequest == DataReaderRequest.Full);
                // Metadata is loaded.
                case DataReaderStatus.Metadata:
                    // Only the full read adds graphics.
                    return (readRequest == DataReaderRequest.Full);
                // Everything is loaded.
                case DataReaderStatus.Full:
                    // Nothing more to read.
                    return false;
                // Any other status, such as Empty or Failed.
                default:
                    // Any request is allowed.
                    return true;
            }
        }

        /// <summary>
        /// Reads with no forced ID, so the entity takes the ID stored in the file header.
        /// </summary>
        public virtual bool Read(DataReaderRequest readRequest)
        {
            // An empty forcedID means the header ID is used.
            return Read(readRequest, String.Empty);
        }

        /// <summary>
        /// Loads the file at Path up to the requested depth. The common data is read first and the
        /// environment data only when Metadata or Full is asked for and the common step succeeded.
        /// A false result, including one from a caught exception, sets the status to Failed;
        /// exceptions are stored in FlexProject.LoadException and logged rather than rethrown.
        /// </summary>
        protected virtual bool Read(DataReaderRequest readRequest, string forcedID)
        {
            // Verbose trace of the read request.
            Log.WriteVerbose("EntityRead [" + this.GetType().Name + "]+: {0}, ID: {1}, FullData: {2}", new object[3] { this.ToString(), this._ID, readRequest.ToString() });
            //Detect, if something is already read
            if ((int)ReaderStatus >= (int)readRequest)
            {
                // Logs the skipped read with the current status.
                Log.WriteVerbose("EntityRead - Already loaded - [" + this.GetType().Name + "] -: {0}, Status: {1}", new object[2] { _ID, _readerStatus.ToString() });
                // Debug-only assertion through RedPillMod, signalling a read that was already
                // done.
                RedPillMod.Assert(false, "dev.user", "Document already loaded - read skipped !", false, false, false);
                // Reported as success even though nothing was read.
                return true;
            }

            // Stays false unless a read step succeeds.
            Boolean r = false;
            // True for Metadata and Full, which both need ReadEnvironmentData after the common
            // data.
            var isGetMetaData = (readRequest == DataReaderRequest.Metadata) || (readRequest == DataReaderRequest.Full);

            // A missing file fails at once, before any writer or reader is touched.
            if (!FileExists(Path))
            {
                // The missing file is recorded as a failed read.
                _readerStatus = DataReaderStatus.Failed;
                // Stops without touching any writer or reader.
                return false;
            }

            // A held writer whose file handle is broken is dropped first, so the read below falls
            // back to a fresh reader instead of using the bad handle.
            if (_flxWriter?.IsFileError == true)
            {
                // Verbose trace of the dropped writer.
                Log.WriteVerbose("EntityRead[" + this.GetType().Name + "] +: {0}, ID {1}: invalid file handle detected. Writer used for reading will be closed and set to null.",
                    new object[2] { this.ToString(), this._ID });
                // Close errors are only logged.
                try
                {
                    // Close(false) is used for the broken handle.
                    _flxWriter.Close(false);
                }
                catch (Exception e)
                {
                    // Logged; the writer is dropped in finally.
                    Log.WriteMessageWithException("EntityRead: failed to Close() writer (used for reading) after detection of invalid handle", e, true);
                }
                finally
                {
                    // Cleared even when Close threw, so the branch below opens a new reader.
                    _flxWriter = null;
                }
            }

            //Flexwriter instance is still locked, perhaps it's opend to write too - because this document is not in read only mode
            if (_flxWriter != null)
            {
                // Any exception is caught below and turns into a failed read.
                try
                {
                    // The held writer doubles as the reader, since it already has the file open.
                    r = ReadCommonData(_flxWriter, forcedID);
                    // Environment data only when deeper data was asked for and the common read
                    // succeeded.
                    if (r && isGetMetaData)
                    {
                        // Full loads graphics; Metadata does not.
                        r = ReadEnvironmentData(_flxWriter, readRequest == DataReaderRequest.Full);
                    }
                }
                catch (Exception e)
                {
                    // Stored so the project can report what went wrong during loading.
                    FlexProject.LoadException = e;
                    // Logged before the writer is closed.
                    Log.WriteException(e, true);
                    // The failure leads to the Failed status below.
                    r = false;
                    // The opened flag is cleared.
                    _isOpened = false;
                    // The writer is closed with Close(true) after the failed read.
                    _flxWriter.Close(true);
                }
            }
            //Read can proceed, since no one else is writing to this entity
            else
            {
                // Kept outside the try so it is in scope there.
                IFlexReader fr = null;
                // Any exception is caught below and turns into a failed read.
                try
                {
                    //Read Start
                    fr = OpenRead(Path, false);
                    // Header, common properties and preview come first; they also set the ID and
                    // the Common status.
                    r = ReadCommonData(fr, forcedID);
                    // Same rule as for the held writer.
                    if (r && isGetMetaData)
                    {
                        // Full loads graphics; Metadata does not.
                        r = ReadEnvironmentData(fr, readRequest == DataReaderRequest.Full);
                    }
                    //Read Done
                    FinalizeReader(fr);
                }
                catch (Exception e)
                {
                    // Stored so the project can report what went wrong during loading.
                    FlexProject.LoadException = e;
                    // Logged; the read counts as failed.
                    Log.WriteException(e, true);
                    // The failure leads to the Failed status below.
                    r = false;
                }
            }
            // On success the status was already raised by the read steps.
            if (!r)
            {
                // Recorded as failed, which GetDocumentErrorMessages reports.
                _readerStatus = DataReaderStatus.Failed;
            }
            // Verbose trace of the final status.
            Log.WriteVerbose("EntityRead [" + this.GetType().Name + "] -: {0}, Status: {1}", new object[2] { _ID, _readerStatus.ToString() });
            // The combined result of all read steps.
            return r;
        }

        /// <summary>
        /// Hook for the derived type's own payload. The base returns false, so a Metadata or Full
        /// read of a type that does not override it fails and the status becomes Failed.
        /// </summary>
        protected virtual bool ReadData(IFlexReader flxReader, bool loadGraphics)
        {
            // Base behaviour: nothing is read.
            return false;
        }

        /// <summary>
        /// Reads the header, common-properties and preview chunks, then marks the entity as Common.
        /// Returns false when either of the first two chunks deserializes to null. Throws
        /// WrongVersionException when the file needs a newer compatibility version than the
        /// application has.
        /// </summary>
        protected virtual bool ReadCommonData(IFlexReader readProvider, string forcedID)
        {
            // Verbose trace with the current ID, before the header may change it.
            Log.WriteVerbose("EntityReadCmn, ID: " + this._ID);
            // A chunk holding a non-Header object makes the cast below throw, and Read treats that
            // as a failed read.
            Object obj = FileManager.DeserializeObject(readProvider.ReadChunk(HEADER));
            // Cast of the deserialized header.
            Header h = (Header)(obj);
            // A missing header fails the read.
            if (h == null)
            {
                // Nothing was changed on the entity yet.
                return false;
            }
            // The ID changes before the version check, so a file that is too new still leaves the
            // entity with the header ID.
            if( forcedID == String.Empty )
                ChangeID(h.ID);
            else
                ChangeID(forcedID);
            // Example: a header compatibility of 3.0 against an application value of 2.5 throws
            // and the read fails; equal values pass.
            if (h.CompatibilityVersion > ApplicationInfo.CompatibilityVersion)
            {
                // The exception carries the file's version, not its compatibility version.
                throw new WrongVersionException(h.Version);
            }
            // File version from the header.
            this._version = h.Version;
            // Licence flags from the header, used by ReadEnvironmentData and
            // CanSaveInNonCommercial.
            this._trial = h.LicenseTrial;
            this._edu = h.LicenseEducational;
            // Kept so WriteCommonData writes the same value back.
            _createdSN = h.CreatedSN;
            // Compatibility version from the header.
            _compatibilityVersion = h.CompatibilityVersion;            
            // This name is temporary; the properties object is replaced below and its name is set
            // from the file name.
            this._commonDocProps.Name = h.Name;

            // Second chunk: the stored common properties.
            obj = FileManager.DeserializeObject(readProvider.ReadChunk(COMMON_DATA));
            // Cast of the deserialized properties.
            CommonDocProps tmpProps = (CommonDocProps)(obj);
            // Missing properties fail the read.
            if (tmpProps == null)
            {
                // The header values above stay applied.
                return false;
            }
            // The old object is detached before the swap so its later changes no longer reach
            // PropertyChanged, and the new one is attached so forwarding goes on.
            this._commonDocProps.PropertyChanged -= OnCommonDocPropsChanged;
            // The deserialized object becomes the live properties.
            this._commonDocProps = tmpProps;
            // Forwarding continues from the new object.
            this._commonDocProps.PropertyChanged += OnCommonDocPropsChanged;

            // The file name without its extension wins over any stored name, so renaming the file
            // renames the document.
            _commonDocProps.Name = FlexIOBase.GetFileNameWithoutExt(readProvider.FilePath);
            // Creation time comes from the file system, not from the stored properties.
            _commonDocProps.CreatedDate = GetFileTime(this.Path, FILE_TIME.CREATED);
            // Modification time comes from the file system, not from the stored properties.
            _commonDocProps.LastModified = GetFileTime(this.Path, FILE_TIME.LAST_MODIFIED);

            // A stored editor is kept; only a null value is filled in.
            if( _commonDocProps.LastModifiedBy == null )
                _commonDocProps.LastModifiedBy = FlexIOBase.GetFileOwner(this.Path, false);
            
            // The preview chunk is optional; null leaves the current preview unchanged.
            byte[] img = readProvider.ReadChunk(PREVIEW);
            if (img != null)
            {
                // Position is set to 0 so the image is decoded from the start of the chunk.
                MemoryStream ms = new MemoryStream(img) { Position = 0 };
                //Load preview
                _commonDocProps.Preview = new Bitmap(Image.FromStream(ms));
            }
            // Common is reached only after all three chunks were handled.
            this._readerStatus = DataReaderStatus.Common;
            // Needed because ChangeID above updated the old properties object, which has since
            // been replaced.
            _commonDocProps.ParentID = _ID;
            // Common data fully read.
            return true;
        }

        /// <summary>
        /// Checks whether the running licence may open this document type, then delegates to
        /// ReadData. For FlexDesigner, FlexComplexEntity, FlexAttachedDoc, FlexNailboard,
        /// FlexReport and FlexCableDrawing, commercial may not open trial or educational files,
        /// trial may not open educational ones and educational may not open trial ones. When
        /// several rules match, the message of the last one is kept.
        /// </summary>
        private bool ReadEnvironmentData(IFlexReader readProvider, bool loadGraphics)
        {
            // Filled only when a licence rule blocks the read.
            var errMsg = string.Empty;
            // Cleared by any matching licence rule.
            var canBeRead = true;

            // The licence rules apply to these types only; other types go straight to ReadData.
            if ((this is FlexDesigner) ||
                (this is FlexComplexEntity) ||
                (this is FlexAttachedDoc) ||
                Utils.IsTypeof<FlexNailboard>(this) ||
                Utils.IsTypeof<FlexReport>(this) ||
                Utils.IsTypeof<Organization.FlexCableDrawing>(this))
            {

                //Commercial studio nemuze open vytvoreny v trial/Edu
                if (Lamparna.Instance.IsCommercial() && _trial)
                {
                    // Blocked by the licence rule.
                    canBeRead = false;
                    // Message made of the "CannotBeRead" text and the trial marker.
                    errMsg = LRS.Instance["Studio", MsgPrefix + "CannotBeRead", MsgPrefix + "CannotBeRead"] + " [" + LRS.Instance["Core", "CreatedWithTrial", "CreatedWithTrial"] + "]";
                }
                if (Lamparna.Instance.IsCommercial() && _edu)
                {
                    // Blocked by the licence rule.
                    canBeRead = false;
                    // Message made of the "CannotBeRead" text and the educational marker.
                    errMsg = LRS.Instance["Studio", MsgPrefix + "CannotBeRead", MsgPrefix + "CannotBeRead"] + " [" + LRS.Instance["Core", "CreatedWithEdu", "CreatedWithEdu"] + "]";
                }                // Trial nemuze open vytvoreny v Edu
                // Trial build against an educational file.
                if (Lamparna.Instance.IsTrial() && _edu)
                {
                    // Blocked by the licence rule.
                    canBeRead = false;
                    // Message made of the "CannotBeRead" text and the educational marker.
                    errMsg = LRS.Instance["Studio", MsgPrefix + "CannotBeRead", MsgPrefix + "CannotBeRead"] + "[" + LRS.Instance["Core", "CreatedWithEdu", "CreatedWithEdu"] + "]";
                }
                // Edu nemuze open vytvoreny v trial
                if (Lamparna.Instance.IsEDU() && _trial)
                {
                    // Blocked by the licence rule.
                    canBeRead = false;
                    // Message made of the "CannotBeRead" text and the trial marker.
                    errMsg = LRS.Instance["Studio", MsgPrefix + "CannotBeRead", MsgPrefix + "CannotBeRead"] + " [" + LRS.Instance["Core", "CreatedWithTrial", "CreatedWithTrial"] + "]";
                }
            }            
            
            // Either reads the payload or throws with the collected message.
            if (canBeRead)
            {
                // Verbose trace of the environment read.
                Log.WriteVerbose("EntityReadEnv, ID: " + this._ID);
                // Derived payload read; graphics only for a Full request.
                bool ret = ReadData(readProvider, loadGraphics);
                // The status is raised only on success.
                if (ret)
                {
                    // Full when graphics were loaded, otherwise Metadata.
                    _readerStatus = loadGraphics ? DataReaderStatus.Full : DataReaderStatus.Metadata;
                }
                // A false result leaves the status at Common here, and Read then marks it Failed.
                return ret;
            }
            else
                throw new OpenErrorExceptionL(errMsg);
        }

        /// <summary>
        /// Saves to the entity's own Path.
        /// </summary>
        public virtual bool Write()
        {
            // An empty path means the entity's own Path.
            return Write(string.Empty);
        }

        /// <summary>
        /// Runs one save with the given no-UI flag, then restores the previous flag. Write(string)
        /// catches its own exceptions, so the restore always runs.
        /// </summary>
        public virtual bool Write(bool noUi)
        {
            // Previous flag to put back after the save.
            var priorNoUi = _noUI;
            // Applied only for this save; it is written into the header.
            _noUI = noUi;
            // Normal save to the entity's own Path.
            var result = Write(string.Empty);
            // Restores the flag even when the save failed.
            _noUI = priorNoUi;
            // Result of the inner save.
            return result;
        }

        /// <summary>
        /// Saves the entity to the given path, or to Path when the argument is empty. When no
        /// writer is held it opens one and finalizes it at the end. When a writer is already held
        /// it writes through it and only flushes, so the lock stays. Returns false after logging
        /// any exception; _backupMode is restored on both outcomes.
        /// </summary>
        public virtual bool Write(String path)
        {
            // Verbose trace of the save.
            Log.WriteVerbose("EntityWrite[" + this.GetType().Name + "] +: {0}, ID {1}: ", new object[2] { this.ToString(), this._ID });
            // Saved so a Backup mode set by the handle-error branch is undone at the end.
            var backupMode = this._backupMode;
            // True when this call has to open and later finalize its own writer; false when a
            // writer was already held since Lock.
            bool writerLocked = (this._flxWriter == null);
            // Any exception is caught below and turns into a false result.
            try
            {
                // Only a call without a held writer opens one.
                if (writerLocked)
                {
                    // An empty path means the entity's own Path.
                    if (path == string.Empty)
                    {
                        // Opens the entity's own Path for update without deleting the file.
                        _flxWriter = OpenUpdate(Path, FlexStreamFileType.Project, false, 512, false);
                    }
                    else
                    {
                        // Opens the given path for update without deleting the file.
                        _flxWriter = OpenUpdate(path, FlexStreamFileType.Project, false, 512, false);
                    }
                }

                // Also covers a writer held since Lock whose file handle has become invalid.
                if (_flxWriter?.IsFileError == true)
                {
                    // Verbose trace of the forced rewrite.
                    Log.WriteVerbose("EntityWrite[" + this.GetType().Name + "] +: {0}, ID {1}: invalid file handle detected. Trying to forse write whole document.",
                        new object[2] { this.ToString(), this._ID });
                    // Close errors are only logged.
                    try
                    {
                        // Close(false) is used for the broken handle.
                        _flxWriter.Close(false);
                    }
                    catch (Exception e)
                    {
                        // Logged; the forced rewrite goes on.
                        Log.WriteMessageWithException("EntityWrite: failed to Close() writer after detection of invalid handle", e, true);
                    }
                    // Same rule as above: an empty path means the entity's own Path.
                    var save_to_path = path == string.Empty ? Path : path;
                    // Unlocked before it is reopened.
                    FileManager.UnlockFile(save_to_path);
                    // After a handle error the file is unlocked and reopened with forced deletion,
                    // so the whole document is rewritten. The Backup mode set below stays in
                    // effect for the rest of this write and is reset to the saved mode when the
                    // write ends.
                    _flxWriter = OpenUpdate(save_to_path, FlexStreamFileType.Project, false, 512, true);
                    // Stays in effect for the rest of this save, so any later read of Path uses
                    // the backup mode.
                    _backupMode = BackupMode.Backup;
                }

                // WriteData runs inside the scope returned by BlockRegistration_Using(true) for
                // BaseOccurrence, which ends even when WriteData throws.
                using (SelfControler<Occurrences.BaseOccurrence>.BlockRegistration_Using(true))
                {
                    // The derived payload is written before the header chunks.
                    WriteData(this._flxWriter);
                }
                // Runs after the payload and before the header, so any changes it makes are
                // included in the header chunks.
                Upgrade();
                // The current user is stored as last editor before the properties are serialized.
                _commonDocProps.LastModifiedBy = IdentitySettings.CurrentUser;
                // Header, common properties and preview are written after the payload, so they
                // carry the version stamped in this step.
                WriteCommonData(this._flxWriter);
                // A writer opened by this call is finalized and dropped; a held one is kept.
                if (writerLocked)
                {
                    // Finalized as changed.
                    FinalizeWriterStream(_flxWriter, true);
                    // Dropped so the entity no longer counts as opened through this call.
                    _flxWriter = null;
                }
                else
                {
                    // The held writer is only flushed, so the lock from Lock stays in place.
                    _flxWriter.Flush();
                }

                // The backup mode is restored on success and on failure; LastModified is only
                // updated on success.
                _backupMode = backupMode;
                // Refreshed from the file system after the data has reached the file.
                _commonDocProps.LastModified = GetFileTime(this.Path, FILE_TIME.LAST_MODIFIED);
                // Raises DataSaved.
                OnSaved();
            }
            catch (Exception e)
            {
                // Logged; the save fails.
                Log.WriteException(e, true);
                // Undoes a Backup mode set by the handle-error branch.
                _backupMode = backupMode;
                // Only a writer opened by this call is finalized; a writer held since Lock is left
                // as it is.
                if (writerLocked && _flxWriter != null)
                {
                    // Finalized as unchanged; errors are only logged.
                    try { FinalizeWriterStream(_flxWriter, false); }
                    catch (Exception fe) { Log.WriteException(fe, true); }
                    // Dropped so the entity does not stay opened after a failed save.
                    _flxWriter = null;
                }
                // Failure result; DataSaved is not raised.
                return false;
            }

            // Verbose trace of the successful save.
            Log.WriteVerbose("EntityWrite [" + this.GetType().Name + "] -: {0}, Res: True", new object[1] { this._ID });
            // Success.
            return true;
        }

        /// <summary>
        /// Writes the header, common-properties and preview chunks, in that order, to the given
        /// writer. The entity version is first stamped with the executing assembly version, and the
        /// header takes the application's compatibility version, not the one read from the file.
        /// </summary>
        protected virtual void WriteCommonData(IFlexWriter flxWriter)
        {
            // Every save stamps the current assembly version.
            _version = Assembly.GetExecutingAssembly().GetName().Version;
            // The header carries ID, version, name, compatibility version, the kept _createdSN and
            // the no-UI flag.
            byte[] header = FileManager.SerializeObject(new Header(_ID, _version, _commonDocProps.Name, ApplicationInfo.CompatibilityVersion, _createdSN, _noUI));
            // The whole common-properties object is serialized.
            byte[] common = FileManager.SerializeObject(_commonDocProps);
            // An empty byte array when there is no preview image.
            byte[] preview = (ToByteArray(_commonDocProps.Preview));

            // Header chunk.
            flxWriter.Write(HEADER, header, false);
            // Common-properties chunk.
            flxWriter.Write(COMMON_DATA, common, false);
            // Preview chunk.
            flxWriter.Write(PREVIEW, preview, false);
        }

        /// <summary>
        /// Saves the entity under a new name. The name is changed before any Lock or Write, so Path
        /// is read with the new name in place. On failure the old name, the old writer and (for
        /// opened entities) the MutateData state are restored and false is returned. On success,
        /// any existing backup is renamed to follow the document.
        /// </summary>
        public virtual bool WriteAs(String name)
        {
            // Verbose trace with the new name.
            Log.WriteVerbose("EntityWriteAs[" + this.GetType().Name + "] +: {0}, ID {1}: NewName: {2}", new object[3] { this.ToString(), this._ID, name });

            // Kept to undo the rename on failure and to find the old backup.
            String curName = _commonDocProps.Name;

            //Try the rename            
            _commonDocProps.Name = name;

            //Entity is open, so the current writer has to be kept aside while writing to the new place
            if (IsOpened)
            {
                // Derived types may adjust their data for the new name here; the failure paths
                // call MutateData(true) to undo it.
                MutateData(false);
                //Get the flex writer instance to release it later, so Write() will run indepedently
                IFlexWriter fw = _flxWriter;
                // Cleared so Lock opens a new writer on the new Path instead of returning early.
                _flxWriter = null;
                // Lock leaves the new writer held, so Write only flushes it and the entity stays
                // locked on the new file.
                if (Lock() == null && Write())
                {
                    //If not readonly - finalize now
                    if (!this.IsOpenAsReadOnly)
                    {
                        //Release the system
                        try
                        {
                            // The old writer is finalized as changed.
                            FinalizeWriterStream(fw, true);
                            // Cleared once the old writer is released.
                            fw = null;
                        }
                        catch (Exception e)
                        {
                            // Logged; the rename is undone.
                            Log.WriteException(e, true);
                            // Brings back the old writer; the writer opened by Lock is not
                            // finalized in this branch.
                            _flxWriter = fw;
                            // Old name back.
                            _commonDocProps.Name = curName;
                            // Undoes the data mutation.
                            MutateData(true);
                            // The rename failed.
                            return false;
                        }

                    }
                    else
                    {
                        //Remove the read only flag
                        this._isReadOnly = false;
                    }

                    //Rename the backup to the new name
                    this.RenameBackup(curName, name);
                }
                else
                {
                    //Do the opposite rename step & mutation (and dont delete anything, since rename failed)
                    if (_flxWriter != null)
                    {
                        // Finalized as unchanged; errors are only logged.
                        try { FinalizeWriterStream(_flxWriter, false); }
                        catch (Exception e) { Log.WriteException(e, true); }
                    }
                    // The old writer is held again.
                    _flxWriter = fw;
                    // Old name back.
                    _commonDocProps.Name = curName;
                    // Undoes the data mutation.
                    MutateData(true);
                    // The rename failed.
                    return false;
                }
            }
            //Entity not opened, so we just change name and call Write as usual
            else
            {
                // Empty or Failed means no properties were read yet, so they are read first to
                // avoid saving blank properties.
                if (_readerStatus == DataReaderStatus.Empty || _readerStatus == DataReaderStatus.Failed)
                    Read(DataReaderRequest.Common); //We need out document properties (parent id) for proper write
                // An unopened entity has no held writer, so this save opens and finalizes its own
                // writer on the new Path.
                if (Write() == false)
                {
                    // Only the name is restored; no writer or mutation was involved.
                    _commonDocProps.Name = curName;
                    // The save failed.
                    return false;
                }
            }
            // Verbose trace of the successful rename.
            Log.WriteVerbose("EntityWriteAs[" + this.GetType().Name + "] -: {0}, Res: True", new object[1] { this._ID });
            // Success.
            return true;
        }

        /// <summary>
        /// Upgrades entity to newer version - changes internal structures, data, referencing handled by wrapper objects
        /// </summary>
        protected virtual void Upgrade()
        {
        }
        #region Virtual and Abstract

        /// <summary>
        /// Hook for the derived type's payload; called by Write before the common chunks. The base
        /// writes nothing.
        /// </summary>
        protected virtual void WriteData(IFlexWriter flxWriter)
        {
        }

        /// <summary>
        /// Hook that WriteAs calls with false before saving under a new name and with true to undo
        /// on failure. The base returns an empty dictionary and changes nothing.
        /// </summary>
        public virtual Dictionary<String, String> MutateData(bool undo)
        {
            // An empty dictionary, not null.
            return new Dictionary<string, string>();
        }
        #endregion Virtual and Abstract

        #region Misc functions

        /// <summary>
        /// Converts image to byte array
        /// </summary>
        /// <param Name="image"></param>
        /// <returns></returns>
        private Byte[] ToByteArray(Image image)
        {
            // A missing image gives an empty array, which WriteCommonData still writes as the
            // preview chunk.
            if (image == null)
                return new byte[] { };

            // The stream is disposed once the bytes are copied out.
            using (MemoryStream ms = new MemoryStream())
            {
                // Always encoded as PNG, whatever the image's source format.
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                // Copy of the encoded bytes.
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Raises DataSaved with this entity; called only at the end of a successful Write.
        /// </summary>
        private void OnSaved()
        {
            // Raised only when someone has subscribed.
            DataSaved?.Invoke(this);
        }
        #endregion Misc functions

        #region Entity Close

        /// <summary>
        /// Ends the exclusive lock. A held writer is finalized as changed and the modification time
        /// and editor are refreshed; without a writer, only the file-level hold on Path is released
        /// through FlexIOBase.
        /// </summary>
        public virtual void Release()
        {
            // Verbose trace of the release.
            Log.WriteVerbose("EntityRelease [" + this.GetType().Name + "]: {0}, ID: {1}", new object[2] { this.ToString(), this._ID });
            // Only a held writer leads to finalization and metadata refresh.
            if (_flxWriter != null)
            {
                // Finalized as changed.
                FinalizeWriterStream(_flxWriter, true);
                // Dropped, so IsOpened now depends only on its flag.
                _flxWriter = null;
                // Modification time taken after finalization.
                _commonDocProps.LastModified = GetFileTime(this.Path, FILE_TIME.LAST_MODIFIED);
                // The current user is recorded as last editor.
                _commonDocProps.LastModifiedBy = IdentitySettings.CurrentUser;
            }
            else
            {
                // No writer held: only the file-level hold is released.
                ReleaseFile(Path);
            }
        }

        /// <summary>
        /// Releases the entity and deletes its file
        /// </summary>
        public virtual String Delete()
        {
            // Verbose trace of the deletion.
            Log.WriteVerbose("EntityDelete [" + this.GetType().Name + "]: {0}, ID: {1}", new object[2] { this.ToString(), this._ID });
            // Uses the same return values as Lock: null on success, the owner text when the file
            // is held elsewhere, LOCK_UNDEF_ERR for other errors.
            try
            {

                // The lock is released before deleting, so the entity's own writer does not block
                // the file.
                Release();
                // Forced deletion of the file at Path.
                DeleteFile(Path, true);
            }
            catch(FileManager.FileAlreadyOpened e)
            {
                // Owner text of the other holder.
                return e.Owner;
            }
            catch (Exception e)
            {
                // Logged; the generic error text follows.
                Log.WriteException(e, true);
                // Generic error text for unknown failures.
                return LOCK_UNDEF_ERR;
            }
            // Success.
            return null;
        }
        #endregion Entity Close


        #region Rename and backup functions and properties

        /// <summary>
        /// Copies the file to the path of a new name. It refuses while a writer is held. The name
        /// is changed first so Path points at the new file, and the name is set back to the old one
        /// when the access marker cannot be created or the copy throws. The file at the old path is
        /// not deleted here.
        /// </summary>
        public virtual bool RenameAndWrite(String newName)
        {
            // Verbose trace with the new name.
            Log.WriteVerbose("EntityRename [" + this.GetType().Name + "]: {0}, ID: {1}, NewName: {2}", new object[3] { this.ToString(), this._ID, newName });

            // A held writer means the file is open for writing, so the copy is refused.
            if (_flxWriter != null)
                return false;

            // Empty or Failed means no properties were read yet, so they are read first.
            if (_readerStatus == DataReaderStatus.Empty || _readerStatus == DataReaderStatus.Failed)
                Read(DataReaderRequest.Common); //We need out document properties (parent id) for proper write
            // Source of the copy, taken before the name changes.
            var oldpath = this.Path;
            // Kept to undo the rename on failure.
            var oldname = this._commonDocProps.Name;
            // Any exception is caught below and undoes the rename.
            try
            {
                // From here on Path points at the new name.
                _commonDocProps.Name = newName;

                // Checked on the new Path before copying, so a name whose marker cannot be created
                // fails without leaving a copy.
                if (!FileManager.CanCreateAccessMarkerFile(this.Path))
                {
                    // Old name back.
                    _commonDocProps.Name = oldname;
                    // The copy is not attempted.
                    return false;
                }
                // With NO_OVERWRITE an existing target file is not replaced.
                CopyFile(oldpath, this.Path, OVER_MODE.NO_OVERWRITE);
            }
            catch (Exception e)
            {
                // Logged; the rename is undone.
                Log.WriteException(e, true);
                // Old name back.
                _commonDocProps.Name = oldname;
                // The copy failed.
                return false;
            }
            // Success.
            return true;
        }
        #endregion

        #region Reusable/Optimization Functions
        /// <summary>
        /// Disposes cached data by this document, and returns it into state that allows to use the Entity with another Read/Write call - this is done to save memory across the whole application datacontext
        /// </summary>
        public virtual void DisposeData()
        {
            // Setting the status back to Common makes a later Metadata or Full read run again,
            // both in CanRead and in Read's skip check; the base keeps the common properties.
            _readerStatus = DataReaderStatus.Common;
        }

        #endregion Jaltevia Serialization Enviroment Path Functions

        #region Local Properties Paths Functions and Properties

        /// <summary>
        /// Gets path to the locked underlying file if has one, returns null otherwise. Use to check the path before doing backup for example.
        /// </summary>
        protected string LockedPath()
        {
            // Stays null when no writer is held.
            var path = (string)null;
            // Only a held writer gives a path.
            if (this._flxWriter != null)
            {
                // The file path of the held writer, which after WriteAs may differ from the path
                // used when the lock was taken.
                path = this._flxWriter.FilePath;
            }
            // The held file's path, or null.
            return path;
        }

        /// <summary>
        /// Path evaluated in Backup mode. The getter changes _backupMode and sets it to Save
        /// afterwards, not to its earlier value.
        /// </summary>
        public string BackupPath
        {
            // The mode is switched around the read of Path.
            get
            {
                // Switched so Path is evaluated in Backup mode.
                _backupMode = BackupMode.Backup;
                // Read while the mode is Backup.
                string path = this.Path;
                // Always back to Save.
                _backupMode = BackupMode.Save;
                // The backup path.
                return path;
            }
        }

        /// <summary>
        /// Copies the document to its Backup-mode path. With dirty and a held writer, the current
        /// data is first saved to the TryBackup-mode path by a separate Write, then that file is
        /// copied to the Backup path and deleted. With dirty and no writer nothing happens and
        /// false is returned. Without dirty, the file at the path of the current mode is copied
        /// directly. The mode always ends as Save.
        /// </summary>
        public bool Backup(bool dirty)
        {
            // Stays false unless the dirty save below succeeds.
            Boolean ret = false;

            // Dirty data is saved first; otherwise the file on disk is copied as it is.
            if (dirty)
            {
                // Only a held writer allows the dirty backup.
                if (_flxWriter != null)
                {
                    // Write reads Path in this mode, so the save goes to the TryBackup-mode path.
                    _backupMode = BackupMode.TryBackup;

                    // Held writer kept aside so Write opens, writes and finalizes its own writer.
                    IFlexWriter fw = _flxWriter;
                    // Cleared so Write opens its own writer.
                    _flxWriter = null;
                    // Save to the TryBackup-mode path.
                    ret = Write();
                    // The original lock is held again whatever Write returned.
                    _flxWriter = fw;
                    // Local reference cleared.
                    fw = null;

                    // Taken while the mode is still TryBackup.
                    string t_path = this.Path;
                    // From here on Path is the backup path.
                    _backupMode = BackupMode.Backup;
                    // Only a successful save is copied.
                    if (ret)
                    {
                        // Copy errors are only logged and make the result false.
                        try
                        {
                            // With NO_OVERWRITE an existing backup file is not replaced.
                            CopyFile(t_path, this.Path, OVER_MODE.NO_OVERWRITE);
                        }
                        catch (Exception e)
                        {
                            // Logged.
                            Log.WriteException(e, true);
                            // The copy failed.
                            ret = false;
                        }

                        // The temporary file is removed even when the copy failed.
                        try
                        {
                            // Forced deletion of the temporary file.
                            DeleteFile(t_path, true);
                        }
                        catch (Exception e)
                        {
                            // Logged only; the result is not changed.
                            Log.WriteException(e, true);
                        }
                    }
                    // Mode back to Save.
                    _backupMode = BackupMode.Save;
                }
            }
            else
            {
                // Taken in the current mode, normally Save.
                string t_path = this.Path;
                // From here on Path is the backup path.
                _backupMode = BackupMode.Backup;
                // Copy errors are only logged.
                try
                {
                    // With NO_OVERWRITE an existing backup file is not replaced.
                    CopyFile(t_path, this.Path, OVER_MODE.NO_OVERWRITE);
                }
                catch (Exception e)
                {
                    // Logged.
                    Log.WriteException(e, true);
                    // The copy failed.
                    ret = false;
                }
                // Mode back to Save.
                _backupMode = BackupMode.Save;
            }

            // The result of the backup steps.
            return ret;
        }

        /// <summary>
        /// Test-reads the backup file in full and returns whether that succeeded. Alternative
        /// hashing is switched on for this entity type, BaseOccurrence and BaseReportEntry while
        /// Path is in Backup mode, and everything is switched back afterwards. Read skips once the
        /// status has reached Full, so the result reflects the backup file only when the entity is
        /// below that before the call.
        /// </summary>
        public bool CheckBackup()
        {
            // Alternative hashing on for this entity type.
            SelfControler<T>.UseAlternativeHash(true);
            // Alternative hashing on for BaseOccurrence.
            SelfControler<Occurrences.BaseOccurrence>.UseAlternativeHash(true);
            // Alternative hashing on for BaseReportEntry.
            SelfControler<Report.BaseReportEntry>.UseAlternativeHash(true);
            // From here on Read uses the backup path.
            _backupMode = BackupMode.Backup;
            // Saved because ReadCommonData replaces the ID with the one from the backup header.
            String _id = this._ID;
            // Full test read of the backup file.
            bool readbackres = this.Read(DataReaderRequest.Full);
            // Drops the loaded payload, so the status ends as Common even when the read failed.
            this.DisposeData();
            // Puts the original ID back on the entity and its properties.
            this.ChangeID(_id);
            // Mode back to Save.
            _backupMode = BackupMode.Save;
            // Alternative hashing off for this entity type.
            SelfControler<T>.UseAlternativeHash(false);
            // Alternative hashing off for BaseOccurrence.
            SelfControler<Occurrences.BaseOccurrence>.UseAlternativeHash(false);
            // Alternative hashing off for BaseReportEntry.
            SelfControler<Report.BaseReportEntry>.UseAlternativeHash(false);
            // The result of the test read.
            return readbackres;
        }

        /// <summary>
        /// Deletes the TryBackup-mode and then the Backup-mode file. Nothing happens for a
        /// read-only entity or while a writer is held. Each deletion's errors are only logged, so a
        /// failure of the first does not stop the second.
        /// </summary>
        public void DeleteBackup()
        {
            // Read-only entities and held writers leave the backups untouched.
            if (_isReadOnly == false && _flxWriter == null)
            {
                // First the temporary backup.
                _backupMode = BackupMode.TryBackup;
                try
                {
                    // Forced deletion of the temporary backup.
                    DeleteFile(this.Path, true);
                }
                catch (Exception e)
                {
                    // Logged only.
                    Log.WriteException(e, true);
                }

                // Then the regular backup.
                _backupMode = BackupMode.Backup;
                try
                {
                    // Forced deletion of the regular backup.
                    DeleteFile(this.Path, true);
                }
                catch (Exception e)
                {
                    // Logged only.
                    Log.WriteException(e, true);
                }
                // Mode back to Save.
                _backupMode = BackupMode.Save;
            }
        }

        /// <summary>
        /// Moves the Backup-mode file from the old name's path to the new name's path by copying
        /// and then deleting. The name is switched twice to evaluate Path under each, and the
        /// method leaves the name as newName and the mode as Save. Nothing happens when no backup
        /// exists under the old name.
        /// </summary>
        private void RenameBackup(string oldName, string newName)
        {
            // Both paths are evaluated in Backup mode.
            _backupMode = BackupMode.Backup;
            //Change from
            _commonDocProps.Name = oldName;
            // Backup path under the old name.
            var oldPath = this.Path;

            //Change to
            _commonDocProps.Name = newName;
            // Backup path under the new name.
            var newPath = this.Path;

            // No backup under the old name means nothing to move.
            if ( FileExists(oldPath) )
            {
                // Copy errors are only logged.
                try
                {
                    // With NO_OVERWRITE an existing backup under the new name is not replaced.
                    CopyFile(oldPath, newPath, OVER_MODE.NO_OVERWRITE);
                }
                catch (Exception e)
                {
                    // Logged only.
                    Log.WriteException(e, true);
                }

                // The old backup is deleted even when the copy failed.
                try
                {
                    // Forced deletion of the old backup.
                    DeleteFile(oldPath, true);
                }
                catch (Exception e)
                {
                    // Logged only.
                    Log.WriteException(e, true);
                }
            }
            // Mode back to Save.
            _backupMode = BackupMode.Save;
        }
        #endregion

        #region Plugs for FlexIO Library

        /// <summary>
        /// Maps the current backup mode to a prefix: Backup gives "~", TryBackup gives "~~", and
        /// Save and Derrivation give an empty string.
        /// </summary>
        protected string GetBackupPrefix()
        {
            // Decides on the current mode.
            switch (_backupMode)
            {
                // Regular backup.
                case BackupMode.Backup:
                    // Single tilde.
                    return "~";
                // Temporary backup.
                case BackupMode.TryBackup:
                    // Double tilde.
                    return "~~";
                // Save, Derrivation and any other value.
                default:
                    // No prefix.
                    return string.Empty;
            }
        }

        /// <summary>
        /// This and the following file operations only delegate to FlexIOBase or FileManager; being
        /// virtual, they let a derived type replace a file operation without touching the read,
        /// write and backup logic above.
        /// </summary>
        protected virtual bool FileExists(string path)
        {
            // Existence check through FlexIOBase.
            return FlexIOBase.FileExists(path);
        }

        protected virtual void ReleaseFile(string path)
        {
            // Releases the file-level hold through FlexIOBase.
            FlexIOBase.ReleaseFile(path);
        }

        protected virtual void CopyFile(string sourcepath, string targetPath, OVER_MODE mode)
        {
            // Both trailing flags are passed as false for every copy made by this class.
            FlexIOBase.CopyFile(sourcepath, targetPath, mode, false, false);
        }

        protected virtual void DeleteFile(string path, bool force)
        {
            // Deletion through FlexIOBase with the given force flag.
            FlexIOBase.DeleteFile(path, force);
        }

        protected virtual DateTime GetFileTime(string path, FILE_TIME ftime)
        {
            // File time through FlexIOBase.
            return FlexIOBase.GetFileTime(path, ftime);
        }

        protected virtual string BuildPath(params string[] paths)
        {
            // Joins the parts through FlexIOBase.
            return FlexIOBase.BuildPath(paths);
        }

        protected virtual void LockFile(string path)
        {
            // File-level lock through FlexIOBase; Lock uses it after a format error.
            FlexIOBase.LockFile(path);
        }

        protected virtual IFlexReader OpenRead(string path, bool forceDezip)
        {
            // Opens a reader through FileManager.
            return FileManager.OpenRead(path, forceDezip);
        }

        protected virtual IFlexWriter OpenUpdate(string path, FlexStreamFileType type, bool compressed, int wndSize, bool forceDeleteFile)
        {
            // The trailing 500f argument is fixed for every writer opened by this class.
            return FileManager.OpenUpdate(path, type, compressed, wndSize, forceDeleteFile, 500f);
        }

        protected virtual void FinalizeReader(IFlexReader fr)
        {
            // Finalizes the reader through FileManager.
            FileManager.FinalizeReader(fr);
        }

        protected virtual void FinalizeWriterStream(IFlexWriter fw, bool changed)
        {
            // changed tells FileManager whether the writer's data was modified.
            FileManager.FinalizeWriterStream(fw, changed);
        }

        /// <summary>
        /// Keeps the ParentID of the current common properties equal to the entity ID on every ID
        /// change, including those made by ReadCommonData and CheckBackup.
        /// </summary>
        public override void ChangeID(String newID)
        {
            // The base changes the entity ID first.
            base.ChangeID(newID);
            // Then the properties follow the new ID.
            _commonDocProps.ParentID = newID;
        }

        /// <summary>
        /// Detaches the forwarding handler so the common properties no longer point back at this
        /// entity, then lets the base dispose.
        /// </summary>
        public override void Dispose()
        {
            // Guard for a missing properties object.
            if (_commonDocProps != null)
            {
                // Forwarding is removed before the base disposes.
                _commonDocProps.PropertyChanged -= OnCommonDocPropsChanged;
            }
            // The base disposal runs last.
            base.Dispose();
        }

        /// <summary>
        /// Override me to get my settings as an ICloneable, e.g. a settings record
        /// </summary>
        /// <returns>An ICloneable containing my settings</returns>
        protected virtual ICloneable GetSettings()
        {
            // The base has no settings and returns null.
            return null;
        }
        #endregion
        #endregion
    }
}
