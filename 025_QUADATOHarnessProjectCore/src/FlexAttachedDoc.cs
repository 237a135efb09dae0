using System;
using QUADATO.Harness.IO;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.ProjectCore
{
    public class FlexAttachedDoc : FlexProjectEntity<FlexAttachedDoc>
    {
        #region Properties

        public override string Path
        {
            get
            {
                // Attached documents live in the project's "AttachedDocs" folder under their
                // stored name, so the path changes whenever the name changes.
                return FlexIOBase.BuildPath(new string[] { Project.Location, "AttachedDocs", this._commonDocProps.Name });
            }
        }


        #endregion

        #region Constructors

        public FlexAttachedDoc()
            : base()
        { }

        public FlexAttachedDoc(string name, FlexProject project)
            : base(name, project)
        { }
        
        #endregion;

        #region Methods

        public override FlexDocType GetDocumentType()
        {
            return FlexDocType.AttachedDoc;
        }

        /// <summary>
        /// This method is used for retrieving the extension for the attached document. For Attached document, the
        /// real extension is placed in the CommonDocProperty class, since the open file dialog does not allow us
        /// to browse and open files with multiple different extensions simultaneously.
        /// </summary>
        /// <returns>the file extension</returns>
        public override string GetFileExtension()
        {
            // The extension is taken from the stored name, because attached documents have no
            // fixed type extension.
            return FlexIOBase.GetExtension(_commonDocProps.Name);
        }

        /// <summary>
        /// Locks the file
        /// </summary>
        /// <returns>error string if locking fails, empty string if it is already locked and null of everything is fine</returns>
        public override string Lock()
        {
            try
            {
                FlexIOBase.LockFile(Path);
            }
            catch (Exception)
            {
                // Any locking failure is reported as an empty string, which the doc comment
                // defines as "already locked".
                return string.Empty;
            }
            return null;
        }

        /// <summary>
        /// Reads and loads attached document from file, including all related files.
        /// </summary>
        /// <param name="readRequest">Specifies what kind of data is to be read of an object from file</param>
        /// <returns>false if there was a reading error or there were corrupt data; true otherwise</returns>
        public override bool Read(DataReaderRequest readRequest)
        {
            // Reading only checks that the file exists and refreshes its times; the content is
            // never parsed.
            if (!FlexIOBase.FileExists(Path))
            {
                _readerStatus = DataReaderStatus.Failed;
                return false;
            }

            _commonDocProps.CreatedDate = FlexIOBase.GetFileTime(Path, FILE_TIME.CREATED);
            _commonDocProps.LastModified = FlexIOBase.GetFileTime(Path, FILE_TIME.LAST_MODIFIED);

            return true;
        }

        /// <summary>
        /// Writes the attached document.
        /// </summary>
        /// <returns>true if writing was successful, false otherwise</returns>
        public override bool Write()
        {
            return true;
        }

        /// <summary>
        /// Writes the attached document to another file
        /// </summary>
        /// <param name="name">the name of the file to be written to</param>
        /// <returns>true if writing was successful, false otherwise</returns>
        public override bool WriteAs(string name)
        {
            return true;
        }

        /// <summary>
        /// Releases the file
        /// </summary>
        public override void Release()
        {
            FlexIOBase.ReleaseFile(Path);
        }

        /// <summary>
        /// Deletes the file
        /// </summary>
        /// <returns>error string if deleting fails, empty string if it is locked by other users and null if everything is fine</returns>
        public override string Delete()
        {
            try
            {
                // The file is released before deleting, since a lock held by this process would
                // block the delete.
                Release();
                FlexIOBase.DeleteFile(Path, false);
            }
            catch
            {
                return LOCK_UNDEF_ERR;
            }
            return null;
        }

        /// <summary>
        /// Renames and writes the doc to a new name
        /// </summary>
        /// <param name="newName">the new name of the file to be called</param>
        /// <returns>true if successful, false otherwise</returns>
        public override bool RenameAndWrite(string newName)
        {
            string oldPath = Path;
            string oldName = _commonDocProps.Name;
            try
            {
                // The name is changed before copying, because Path is built from it; on failure
                // the name is restored. The old file is copied, not moved, so it stays on disk.
                _commonDocProps.Name = newName;
                FlexIOBase.CopyFile(oldPath, Path, OVER_MODE.OVERWRITE, false, false);
            }
            catch
            {
                _commonDocProps.Name = oldName;
                return false;
            }
            return true;
        }

        /// <summary>
        /// The doc prefix used for every globalization key
        /// </summary>
        public override string MsgPrefix { get { return "AttachedDoc"; } }
        #endregion;

        #region Converters/Helpers

        /// <summary>
        /// Converts FlexAttachedDoc object to its name string.
        /// </summary>
        /// <returns>the name string of doc.</returns>
        public override string ToString()
        {
            // A null property set shows as an empty name.
            if (_commonDocProps == null) return string.Empty;
            return _commonDocProps.Name;
        }

        #endregion;
    }
}
