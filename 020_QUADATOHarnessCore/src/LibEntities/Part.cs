using System.Windows;
using System.Windows.Media;
using System.Linq;

using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library.Interfaces;

namespace QUADATO.Harness.Core.LibEntities
{
    public class Part : LibEntityHD, ILibEntityWithQuadatoImport
    {
        #region constructors
        public Part() { }

        public Part(GenericPart p) : base(p) { }
        #endregion
        #region overrides
        public override CategoryType CategoryType { get { return CategoryType.Part; } }
        /// <summary>
        /// When returns true means that when QUADATO location opens the part, it will try to import the geometry from QUADATO librray.
        /// </summary>
        public override bool ImportP8Geometry { get { return true; } }

        /// <summary>
        /// Possible status: unknown, imported, not imported.
        /// </summary>
        QUADATO.Harness.Core.Interfaces.GeometryImportStatus ILibEntityWithQuadatoImport.GeometryImportStatus { get { return _geometryImportStatus ?? GeometryImportStatus.Unknown; } }

        /// <summary>
        /// Identifies whether the import status indicator was already set (by opening the variant in QUADATO).
        /// </summary>
        bool ILibEntityWithQuadatoImport.GeometryImportStatusSet { get { return _geometryImportStatus.HasValue; } }
        private GeometryImportStatus? _geometryImportStatus;

        public override bool IsNotCountable() { return false; }

        /// <summary>
        /// Also writes an empty "Imported3d_Flag" buffer after the base flag, but only when storage
        /// is present.
        /// </summary>
        protected override void SaveGeometryImportedFlag(int fid, IStorage storage)
        {
            base.SaveGeometryImportedFlag(fid, storage);
            if (storage != null)
            {
                storage.StorageSaveImmediately(fid, "Imported3d_Flag", null, false);
            }
        }

        /// <summary>
        /// Returns true on every path, including a repeat call on an already loaded part and a
        /// failed library load.
        /// </summary>
        public override bool Load(int fid, IStorageRead storage, ILibEntityLoadParameters parameters = null)
        {
            if (Loaded) return true;
            base.Load(fid, storage, parameters);

            // Error loading Library part -> finish
            if (fid == -1) return true;

            if ((parameters?.LoadQuadato3DMacro ?? true) && storage != null)
            {
                // Attention: Some storage.StorageGetDataBuffer-calls like loading plot-Stuff are possibly necessary to avoid strange import errors!
                var macroBuffer = storage.StorageGetDataBuffer(fid, "Imported3d_Flag", false);
            }

            // Determine status.
            _geometryImportStatus = QUADATO.Harness.Core.Extensions.LibEntityExtensions.GetGeometryImportStatus(this, storage);
            var storageWithGeometryImport = storage as IStorageWithGeometryImport;
            if (storageWithGeometryImport != null)
            {
                int currentFid = storageWithGeometryImport.GetCurrentFid(GuidVer);
                // -1 means there is no current file ID for this part, and the pending status is
                // then left in place.
                if (currentFid > -1)
                {
                    // Geometry status sucessfully determined -> remove import status
                    storageWithGeometryImport.RemoveImportStatus(currentFid); 
                }
            }

            // Runs after the status handling on every load that gets this far.
            SavePreviewImageAfterQuadatoImport(storage, fid);
            return true;
        }
        #endregion overrides
    }
}
