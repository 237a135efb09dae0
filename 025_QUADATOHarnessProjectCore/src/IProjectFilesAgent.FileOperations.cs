/*
 * File-operation members of the IProjectFilesAgent contract: locking, reading, writing, renaming
 * and deleting, backup handling, and read-only state flags.
 */
namespace QUADATO.Harness.ProjectCore {

    public partial interface IProjectFilesAgent {

        string GetFileExtension();

        bool IsOpened { get; set; }
        bool IsOpenAsReadOnly { get; set; }

        bool IsReadOnlyFromBackup { get; set; }

        bool IsFilesystemReadOnly { get; }

        DataReaderStatus ReaderStatus { get; }

        string BackupPath { get; }

        /// <summary>
        /// Lock and Delete return a string rather than a success flag, unlike Read and Write.
        /// </summary>
        string Lock();

        bool Read(DataReaderRequest readRequest);

        bool Write();

        bool WriteAs(string name);

        void Release();

        string Delete();

        bool RenameAndWrite(string newName);

        bool Backup(bool dirty);

        bool CheckBackup();
        void DeleteBackup();

        void DisposeData();
    }
}
