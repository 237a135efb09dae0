/*
 * Connector base that, while loading, records the geometry import status held in storage and
 * exposes it through ILibEntityWithQuadatoImport.
 */
using System.Xml.Serialization;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Library.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;




namespace QUADATO.Harness.Core.LibEntities.Entities
{
	public abstract class ConnectorBaseWithQuadatoImport : ConnectorBase, ILibEntityWithQuadatoImport
	{
		protected GeometryImportStatus? _geometryImportStatus;

		public override bool Load(int fid, IStorageRead storage, ILibEntityLoadParameters parameters = null)
		{
			var res = base.Load(fid, storage, parameters);
			// The status is read before the removal below, so the entity keeps the value even
			// after storage drops it.
			_geometryImportStatus = this.GetGeometryImportStatus(storage);
			var storageWithRemoveImportSupport = storage as IStorageWithGeometryImport;
			if (storageWithRemoveImportSupport != null)
			{
				int versionFid = storageWithRemoveImportSupport.GetCurrentFid(GuidVer);
				// A version fid of -1 means storage has no current version for GuidVer, so nothing
				// is removed.
				if (versionFid > -1)
					storageWithRemoveImportSupport.RemoveImportStatus(versionFid);
            }
            SavePreviewImageAfterQuadatoImport(storage, fid);
			return res;
		}
		
		GeometryImportStatus ILibEntityWithQuadatoImport.GeometryImportStatus
		{
			// A missing status reads as Unknown, and GeometryImportStatusSet tells that apart from
			// a stored Unknown.
			get { return _geometryImportStatus ?? GeometryImportStatus.Unknown; }
		}

		bool ILibEntityWithQuadatoImport.GeometryImportStatusSet
		{
			get { return _geometryImportStatus != null; }
		}
	}
}
