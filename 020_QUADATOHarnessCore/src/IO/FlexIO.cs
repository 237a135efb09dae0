/*
 * Supplies the program's file extensions and resolves its standard folders beneath the personal
 * directory, wraps the Windows Forms file and folder dialogs, and removes project folders. Each
 * folder getter combines GetPersonalDir, which reads the global settings, with a folder name
 * looked up in the LRS singleton, then passes the path to CreateDir before returning it.
 * GetPersonalDirDefault computes a personal directory from Windows special folders.
 * DeleteProjectDir can keep packed project backups by deleting everything around them instead of
 * the whole tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.IO
{
    /// <summary>
    /// A centralized FlexIO class to provide access file I/O tasks, etc. to ProD 2.9.
    /// </summary>
    public class FlexIO : FlexIOBase
    {
        #region Public Members

        /// <summary>
        /// Extensions are stored without a leading dot, so callers add the separator themselves.
        /// </summary>
        public const string HpDExt_Project = "hxproj";
        public const string HpDExt_ProjectPacked = "hxzproj";
        public const string HpDExt_Revision = "hxrev";
        public const string HpDExt_Variant = "hxv";
        public const string HpDExt_Workspace = "hxw";
        public const string HpDExt_Nailboard = "hxn";
        public const string HpDExt_CableDrawing = "hxc";
        public const string HpDExt_Workdesk = "hxd";
        public const string HpDExt_Report = "hxr";

        public const string HpDExt_ProjectTemplate = "hxpt";
        public const string HpDExt_WorkspaceTemplate = "hxwst";
        public const string HpDExt_WorkdeskTemplate = "hxwdt";
        public const string HpDExt_NailboardTemplate = "hxnt";
        public const string HpDExt_CableDrawingTemplate = "hxct";
        public const string HpDExt_ReportTemplate = "hxrt";

        public const string HpdExt_Library = "hxlib";
        public const string HpdExt_LibraryPart = "hxlp";
        public const string HpDExt_LibraryConnection = "hxcn";

        public const string HpDExt_LibraryExport = "hxexp";

        public const string HpDExt_WireImportTemplate = "hxwit";
        public const string HpDExt_ConnectorImportTemplate = "hxcit";

        public const string HpDExt_StudioCacheImportedFileMapping = "hx";

        public const string HpDExt_ImportTempFile = "flp";
        public const string HpDExt_ClipboardTempFile = "cb";

        public const string HpDExt_LibraryLockFile = "lck";
        /// <summary>
        /// Extensions for lock, multiple-start and backup files begin with a tilde, which keeps
        /// them apart from the matching document extension, such as "hxw" and "~hxw".
        /// </summary>
        public const string HpDExt_LibraryMultipleStart = "~io";
        public const string HpDExt_FileManagerLockingFile = "~fm";

        public const string HpDExt_WorkspaceBackupFile = "~hxw";
        public const string HpDExt_WorkdeskBackupFile = "~hxd";
        public const string HpDExt_NailboardBackupFile = "~hxn";
        public const string HpDExt_ReportBackupFile = "~hxr";
        public const string HpDExt_VariantBackupFile = "~hxv";
        public const string HpDExt_RevisionBackupFile = "~hxrev";

        public const string HpDExt_StudioDocument = "hxsd";
        public const string HpDExt_NailboardDisplayConfigurationFileExchange = "hxndc";
        public const string HpDExt_CableDrawingDisplayConfigurationFileExchange = "hxcdc";

        public const string HpDExt_LibraryBackup = "bak";

        public const string HpDExt_P8ProjectExchangeFile = "hpdex";
        public const string HpDExt_P8ProjectFile = "elk";
        public const string HpDExt_P8ProjectFileRev = "ell";

        public const string FILE_INDEX_DELIMITER = "_";

        /// <summary>
        /// Get personal dir.
        /// </summary>
        /// <returns>The personal dir</returns>
        public static string GetPersonalDir()
        {
            // Returns the configured value as stored; the computed fallback is
            // GetPersonalDirDefault, which this method does not call.
            return Settings.Settings.Global.PersonalDir;
        }

        /// <summary>
        /// Calculate default PersonalDir.
        /// </summary>
        /// <returns></returns>
        internal static string GetPersonalDirDefault()
        {
            // GetFolderPath can return an empty string for Personal, so that case is tested before
            // the path is used.
            string dataFlowRoot = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (dataFlowRoot == "")
            {
                // personal (My Documents) shows up as emptyName it defaults to app-user-data....
                dataFlowRoot = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Documents";
            }

            // Built by string concatenation with a backslash rather than BuildPath.
            string resultDir = dataFlowRoot + @"\Harness proD 2.9";

            // CreateDir runs on every call, not just the first one.
            CreateDir(resultDir);

            return resultDir;
        }

        /// <summary>
        /// Gets the defult Template Directory.
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultTemplateDir()
        {
            // The folder name comes from the LRS singleton under the key "Templates", so the final
            // path segment is whatever that lookup returns.
            string resultDir = BuildPath(
                GetPersonalDir(),
                Singleton<LRS>.Instance[ "Templates",
                                          "Templates" ]);

            // Called every time, so a folder deleted while the program runs is passed to CreateDir
            // again on the next call.
            CreateDir(resultDir);

            return resultDir;
        }

        /// <summary>
        /// Gets the default Projects Directory from the general settings.
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultProjectsRoot()
        {
            string resultDir = BuildPath(
                GetPersonalDir(),
                Singleton<LRS>.Instance[ "Projects",
                                          "Projects" ]);

            CreateDir(resultDir);

            return resultDir;
        }

        /// <summary>
        /// Gets the default Libraries Directory from the general settings.
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultLibrariesRoot()
        {
            string resultDir = BuildPath(
                GetPersonalDir(),
                Singleton<LRS>.Instance[ "Libraries",
                                          "Libraries" ]);

            CreateDir(resultDir);

            return resultDir;
        }

        /// <summary>
        /// Gets the global connections directory contained in the personal dir.
        /// </summary>
        /// <returns></returns>
        public static string GetConnectionDir()
        {
            string resultDir = BuildPath(
                GetPersonalDir(),
                Singleton<LRS>.Instance[ "Connections",
                                          "Connections" ]);

            CreateDir(resultDir);

            return resultDir;
        }

        /// <summary>
        /// Gets the display configuration root path.
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultDisplayConfigurationRootPath()
        {
            string resultDir = BuildPath(
                GetPersonalDir(),
                Singleton<LRS>.Instance[ "DisplayConfigurations",
                                          "Display configurations" ]);

            CreateDir(resultDir);

            return resultDir;
        }
        #endregion Public Members

        #region File Browser
        /// <summary>
        /// Browser to specify file.
        /// </summary>
        /// <param name="fd">File dialog named fd</param>
        /// <param name="ParentWindow">Parent window named ParentWindow</param>
        /// <returns></returns>
        public static DialogResult Browse(FileDialog fd, IWin32Window ParentWindow = null)
        {
            // ParentWindow defaults to null, which ShowDialog accepts and then shows the dialog
            // without an explicit owner.
            return fd.ShowDialog( ParentWindow );
        }

        /// <summary>
        /// Browser to specify folder.
        /// </summary>
        /// <param name="fbd">Folder dialog named fbd</param>
        /// <param name="ParentWindow">Parent window named ParentWindow</param>
        /// <returns></returns>
        public static DialogResult Browse(FolderBrowserDialog fbd, IWin32Window ParentWindow)
        {
            // This overload has no default for ParentWindow, so callers must pass a window or null
            // explicitly.
            return fbd.ShowDialog( ParentWindow );
        }
        #endregion File Browser

        #region Project

        /// <summary>
        /// Delete project directory.
        /// </summary>
        /// <param name="projectDirPath">Project directory to delete</param>
        /// <param name="deleteBackupProjects">Whether to delete backup projects, if there are project backup files</param>
        public static void DeleteProjectDir( string projectDirPath, bool deleteBackupProjects )
        {
            // Tests the parent of projectDirPath, not the folder itself; if the parent is missing
            // the method returns without deleting anything.
            if (!DirExists(Path.GetDirectoryName(projectDirPath)))
                return;

            // All three listings are recursive; backupProjectPaths is the subset of files ending
            // in .hxzproj.
            HashSet<string> dirPaths = new HashSet<string>(GetDirs(projectDirPath, true));
            HashSet<string> filePaths = new HashSet<string>(GetFiles(projectDirPath, true));
            HashSet<string> backupProjectPaths = new HashSet<string>(GetFiles(projectDirPath, true, "*.hxzproj"));
            HashSet<string> deletedDirPaths = new HashSet<string>();

            // The root is added so that it is checked against backups as well; any backup found
            // under it marks the root to keep.
            dirPaths.Add(projectDirPath);

            // Marks every directory whose path occurs within a backup's path. For example, with
            // P\A\x.hxzproj, P and P\A are marked but a sibling P\B is not.
            foreach (string backupProjectPath in backupProjectPaths)
            {
                foreach (string dirPath in dirPaths)
                {
                    if (backupProjectPath.Contains(dirPath))
                    {
                        deletedDirPaths.Add(dirPath);
                    }
                }
            }
            // The selective branch runs only when backups are to be kept and at least one
            // directory was marked; otherwise the whole tree goes.
            if (!deleteBackupProjects && deletedDirPaths.Count > 0)
            {
                //  case1: if _BackUp.hxzproj exists, only delete 'unzipped' paths
                foreach (string dirPath in dirPaths)
                {
                    // Directories not on a path to a backup are deleted recursively, such as P\B
                    // in the example above.
                    if (!deletedDirPaths.Any(x => dirPath.Equals(x)))
                    {
                        DeleteDir(dirPath, true, true);
                    }
                }
                // Files are handled separately because marked directories stay in place, and loose
                // files inside them must still be removed.
                foreach (string file in filePaths)
                {
                    // Backup files are compared by exact path, so every .hxzproj file found by the
                    // listing is kept.
                    if (!backupProjectPaths.Any(x => file.Equals(x)))
                    {
                        DeleteFile(file, true);
                    }
                }
            }
            else
            {
                //  case2: if there's no _BackUp.hxzproj or deleteBackupProjectFile is true, delete everything
                DeleteDir(projectDirPath, true, true);
            }
        }
        #endregion Project
    }
}
