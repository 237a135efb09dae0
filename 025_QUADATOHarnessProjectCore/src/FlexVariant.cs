/*
 * Represents a variant document of the project, whose serialized state lives in the nested
 * FlexVariantData: electric configurations, settings and a legacy preview flag, stored as one
 * chunk. Writing may first copy a preview from the first workspace or workdesk linked to the
 * variant. ImportDesigner unpacks an archive into a temporary folder and copies its documents next
 * to the project under unique names, adding new library files to the pool. It then creates the
 * designer, reads, mutates, rewrites and releases it. Finally it merges exported library data and
 * removes the temporary folder. SynchronizeElConfigurations aligns each configuration's option
 * list with a given master list.
 */
using System;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Serialization.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore.Exceptions;

namespace QUADATO.Harness.ProjectCore
{
    public class FlexVariant : FlexProjectEntity<FlexVariant>
    {
        public const string EXTENSION = "hxv";

		protected FlexVariantData _data;

        #region Variant Properties

        public VariantSettings Settings
        {
            get { return _data.Settings; }
            set { _data.Settings = value; }
        }

        protected override ICloneable GetSettings() { return Settings; }

        #endregion


        #region Public Properties

        /// <summary>
        /// Combines the project location with the document name and the extension. For example,
        /// name "A" with an empty backup prefix gives "A.hxv" inside the project location.
        /// </summary>
        public override string Path
        {
            get { return FlexIOBase.BuildPath(Project.Location, _commonDocProps.Name + "." + GetFileExtension()); }
        }

        public ElectricConfigurationList ElConfigurations
        {
            get { return _data.ElConfigs; }
            set { _data.ElConfigs = value; }
        }

        public FlexVariant()
        {
            _data = new FlexVariantData();
        }

        public FlexVariant(string name, FlexProject project) : base(name, project)
        {
            _data = new FlexVariantData();
        }

        public override FlexDocType GetDocumentType()
        {
            return FlexDocType.Variant;
        }
        
        /// <summary>
        /// The backup prefix is prepended to the extension, so with an empty prefix the result is
        /// "hxv".
        /// </summary>
        public override string GetFileExtension()
        {
            return GetBackupPrefix() + EXTENSION;
        }

        #endregion

        #region Read / Write

        /// <summary>
        /// Without an external preview, the preview is copied from the first workspace linked to
        /// this variant. The workdesk lookup runs only when workspaces are unavailable, so having
        /// no linked workspaces never falls back to workdesks.
        /// </summary>
        protected override void WriteData(IFlexWriter flxWriter)
        {
            if (CommonProps.ExtPreview == false)
            {
                if (Lamparna.Instance.IsWorkspaceAvailable())
                {
                    var maybeWorkspaces = Project.GetWorkspaces(this);
                    if (maybeWorkspaces != null && maybeWorkspaces.Count > 0)
                    {
                        CommonProps.Preview = maybeWorkspaces[0].CommonProps.Preview;
                    }
                }
                else if (Lamparna.Instance.IsWorkdeskAvailable())
                {
                    var maybeWorkdesks = Project.GetWorkdesks(this);
                    if (maybeWorkdesks != null && maybeWorkdesks.Count > 0)
                    {
                        CommonProps.Preview = maybeWorkdesks[0].CommonProps.Preview;
                    }
                }
            }

            var data = FileManager.SerializeObject(_data);
            flxWriter.Write(FlexVariantData.VARIANT_DATA, data);
        }

        /// <summary>
        /// Returns false and keeps the current _data when the chunk yields null. Otherwise it
        /// replaces _data and runs the compatibility migration.
        /// </summary>
        protected override bool ReadData(IFlexReader flxReader, bool loadGraphics)
        {
            var data = (FlexVariantData)FileManager.DeserializeObject(flxReader.ReadChunk(FlexVariantData.VARIANT_DATA));

            if (data == null)
            {
                return false;
            }
            else
            {
                _data = data;
            }

            _data.AfterFullLoaded(this);
			
            return true;
        }

        #endregion

        public override string MsgPrefix { get { return "Variant"; } }

        public override string ToString()
        {
            if (_commonDocProps == null)
                return string.Empty;

            return _commonDocProps.Name;
        }

        /// <summary>
        /// For each configuration, clones the master list and marks every option unused, then
        /// copies IsUsed from the configuration's previous option with the same Id. Options absent
        /// from the master are dropped and new ones start unused. Example: master {1,2} with old {1
        /// used, 3 used} becomes {1 used, 2 unused}.
        /// </summary>
        public void SynchronizeElConfigurations(ElectricOptionList elOptions)
        {
            foreach (var eConf in _data.ElConfigs)
            {
                var eoptList = elOptions.Clone();
                foreach (var eOpt in eoptList)
                {
                    eOpt.IsUsed = false;
                    foreach (var eOptOld in eConf.ElOptions)
                    {
                        if (eOpt.Id == eOptOld.Id)
                        {
                            eOpt.IsUsed = eOptOld.IsUsed;
                            break;
                        }
                    }
                }
                eConf.ElOptions = eoptList;
            }
        }

        [APIMacroFunction(APIMacroFunctionAttribute.APIMacroFunctionStatus.InUse)]
        public FlexDesigner ImportDesigner(string path)
        {
            // A GUID in "N" format gives each import its own temporary folder.
            string tmpDir = FlexIOBase.BuildPath(FlexIOBase.GetTempDir(), Guid.NewGuid().ToString("N"));
            string libDir = FlexIOBase.BuildPath(tmpDir, "Lib");

            try
            {
                Zipper.UnzipToFolder(path, tmpDir);
            }
            catch (Exception)
            {
                // Any unzip failure is reported only as DocumentImportFailedException.
                throw new DocumentImportFailedException();
            }

            
            string finalFilePath = string.Empty;

            try
            {
                if (FlexIOBase.DirExists(tmpDir))
                {
                    var files = FlexIOBase.GetFiles(tmpDir);

                    foreach (string tmpFilePath in files)
                    {
                        string extension = FlexIOBase.GetExtension(tmpFilePath);

                        // A document type whose designer is not available deletes the temporary
                        // folder and throws OpenErrorExceptionL; the catch below decides what
                        // reaches the caller.
                        if ((extension == "hxd" && !Lamparna.Instance.IsWorkdeskAvailable()) ||
                            (extension == "hxw" & !Lamparna.Instance.IsWorkspaceAvailable()))
                        {
                            if (FlexIOBase.DirExists(tmpDir))
                            {

                                FlexIOBase.DeleteDir(tmpDir, true, false);

                            }
                            throw new OpenErrorExceptionL();
                        }

                        // The target is the folder that holds the project file, plus the archived
                        // file's name.
                        finalFilePath = FlexIOBase.BuildPath(
                            FlexIOBase.GetParentPath(FlexProject.CurrentProject.Path),
                            FlexIOBase.GetFileName(tmpFilePath));
                        if (FlexIOBase.FileExists(finalFilePath))
                        {
                            int count = 0;
                            string suffix = string.Empty;

                            do //file name needs to be uniq, because entity properties are stored on docuID
                            {
                                string fileDir = FlexIOBase.GetParentPath(finalFilePath);
                                string filename = FlexIOBase.GetFileNameWithoutExt(finalFilePath);
                                string fileExt = FlexIOBase.GetExtension(finalFilePath);
                                // Strips the previous numeric suffix before adding the next, so
                                // "doc.hxw" becomes "doc_1.hxw", then "doc_2.hxw", not
                                // "doc_1_2.hxw".
                                filename = filename.Substring(0, filename.Length - suffix.Length);

                                ++count;
                                suffix = "_" + count;
                                filename += suffix;

                                finalFilePath = FlexIOBase.BuildPath(fileDir, filename + "." + fileExt);
                            }
                            while (FlexIOBase.FileExists(finalFilePath));
                        }

                        // Every top-level file is copied, but finalFilePath keeps only the last
                        // one, and that file alone decides the designer created below.
                        FlexIOBase.CopyFile(tmpFilePath, finalFilePath, OVER_MODE.NO_OVERWRITE);
                    }
                    // copy libData to libPool
                    if (FlexIOBase.DirExists(libDir))
                    {
                        // A library file is copied only when the pool has no file of that name, so
                        // existing pool files are kept.
                        foreach (var file in FlexIOBase.GetFiles(libDir))
                        {
                            if (!FlexIOBase.FileExists(FlexIOBase.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath, FlexIOBase.GetFileName(file))))
                            {
                                FlexIOBase.CopyFile(file, FlexIOBase.BuildPath(FlexProject.CurrentProject.LibraryPool.DataPath, FlexIOBase.GetFileName(file)), OVER_MODE.NO_OVERWRITE);
                            }
                        }
                    }
                }
                else
                {
                    if (FlexIOBase.DirExists(tmpDir))
                    {
                        FlexIOBase.DeleteDir(tmpDir, true, false);
                    }

                    throw new DocumentImportFailedException();
                }
            }
            catch (Exception e)
            {
                // The temporary folder is removed. A FlexVariantException is rethrown as it is,
                // and any other error becomes DocumentImportFailedException.
                if (FlexIOBase.DirExists(tmpDir))
                {
                    FlexIOBase.DeleteDir(tmpDir, true, false);
                }
                if (e is FlexVariantException)
                    throw e;

                throw new DocumentImportFailedException();
            }

            FlexDesigner finalRet = null;
            string ext = FlexIOBase.GetExtension(finalFilePath);
            string nameWithoutExt = FlexIOBase.GetFileNameWithoutExt(finalFilePath);

            // The extension of the last copied file picks the designer type. Any other extension,
            // or no file at all, leaves finalRet null and fails the import.
            if (ext == "hxw")
            {
                finalRet = new FlexWorkspace(nameWithoutExt, Project);

                Project.AddWorkspace(finalRet as FlexWorkspace, this);
            }
            else if (ext == "hxd")
            {
                finalRet = new FlexWorkdesk(nameWithoutExt, Project);

                Project.AddWorkdesk(finalRet as FlexWorkdesk, this);
            }

            if (finalRet == null)
            {
                throw new DocumentImportFailedException();
            }

            // The ID before reading is kept, so the project can be told the ID the designer has
            // after Read.
            var id = finalRet.ID;

            if (finalRet.CanRead(DataReaderRequest.Full))
            {
                // Read file
                if (!finalRet.Read(DataReaderRequest.Full))
                {
                    // A WrongVersionException or OpenErrorExceptionL left in the static
                    // LoadException is cleared and rethrown. Any other read failure becomes
                    // DocumentImportFailedException.
                    if (FlexProject.LoadException is WrongVersionException)
                    {
                        var ex = FlexProject.LoadException;
                        FlexProject.LoadException = null;
                        throw ex;
                    }
                    else if (FlexProject.LoadException is OpenErrorExceptionL)
                    {
                        var ex = FlexProject.LoadException;
                        FlexProject.LoadException = null;
                        throw ex;
                    }

                    throw new DocumentImportFailedException();
                }

                Project.ChangeOrganizerID(id, finalRet.ID, finalRet.Name);

                // then render
                finalRet.InitOffscreenGfxAndScene();

                // Captured again because MutateData is followed by a second ID update in the
                // project.
                id = finalRet.ID;
                finalRet.MutateData(false);

                Project.ChangeOrganizerID(id, finalRet.ID, finalRet.Name);

                finalRet.Write();

                // Then dispose
                finalRet.LoadingContext.DisposeItems = true;
                if (finalRet.CurrentView != null)
                    finalRet.CurrentView.Dispose();
                finalRet.CurrentView = null;

                // The read-only state is saved before the flags are reset, and the backup is
                // deleted only for a designer not opened read-only.
                bool isReadOnly = finalRet.IsOpenAsReadOnly;
                finalRet.IsOpenAsReadOnly = false;
                finalRet.IsOpened = false;

                finalRet.DisposeData();
                finalRet.Release();

                if (!isReadOnly)
                    finalRet.DeleteBackup();

            }


            if (finalRet != null)
            {
                // The imported designer is recorded among the project's added entities.
                Project.AddedEntities.Add(finalRet);
            }
            else
            {
                throw new DocumentImportFailedException();
            }

            // Getting lib data imported, copied from WorkspacePackageExport
            if (FlexProject.CurrentProject.LibraryPool != null && QUADATO.Harness.IO.FlexIOBase.FileExists(FlexProject.CurrentProject.LibraryPool.ExpFile))
            {
                ImportDatabase impDataT = ImportDatabase.LoadWith(FlexProject.CurrentProject.LibraryPool);
                impDataT.Merge(ImportDatabase.LoadFrom(FlexIOBase.BuildPath(libDir, "export.hx")));
                impDataT.SaveWith(Project.LibraryPool);
            }

            // Failure to delete the temporary folder is ignored, and the designer is still
            // returned.
            try
            {
                FlexIOBase.DeleteDir(tmpDir, true, false);
            }
            catch (Exception)
            {
            }

            return finalRet;
        }


        #region Variant Data

        /// <summary>
        /// Holds the variant's serialized content, written and read by WriteData and ReadData under
        /// the VARIANT_DATA chunk.
        /// </summary>
        [Serializable]
        [SerializedClass("flexvariantdata")]
        public class FlexVariantData
        {
            internal const string VARIANT_DATA = "content";

            [Serialized("elconf")]
            private ElectricConfigurationList _elConfigs;
            [Serialized("settings")]
            private VariantSettings _settings;

			[Serialized("extpreview")]
			private bool _extPreview;

            public FlexVariantData()
            {
                _elConfigs = new ElectricConfigurationList();
                _settings = new VariantSettings();
                _extPreview = false;
            }

            public VariantSettings Settings
            {
                get { return _settings; }
                set { _settings = value; }
            }

            public ElectricConfigurationList ElConfigs
            {
                get { return _elConfigs; }
                set { _elConfigs = value; }
            }

            /// <summary>
            /// Data with compatibility major below 3 copies the stored preview flag into the
            /// variant's common properties.
            /// </summary>
            public void AfterFullLoaded(FlexVariant var)
            {
                if (var.CompatibilityVersion.Major < 3)
                {
                    var.CommonProps.ExtPreview = _extPreview;
                }
            }
        }

        #endregion
    }
}
