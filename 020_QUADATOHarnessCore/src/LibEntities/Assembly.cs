/*
 * Assembly library entity that owns a Composition of placed parts, connection points and handles,
 * plus separate lists of connecting and dimensioning points. Save writes the base entity first,
 * then three serialized buffers under the keys compositions, connpoint and mps_info for the same
 * fid. Load reads them back in that order and leaves a value in place when its buffer is missing
 * or empty. UpdateLinkedEntities and GetLinkedEntities expose the composition's part references,
 * so library renames, new versions and deletions can be carried into the assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Serialization.Managers;

namespace QUADATO.Harness.Core.LibEntities
{
    public class Assembly : LibEntityHD, IWithLinkedEntities, IDimensionPointsLibEntity, IConnectionPointsLibEntity
    {        
        protected ConnectingPointInfoInfoList _connectingPoints;              
        protected PointInfoList _dimensioningPoints;

        public Assembly()
            : base()
        {
            // A new assembly starts with an empty composition named from the Default/Default entry
            // of the LRS singleton, so Composition is not null right after construction.
            Composition = new Composition(Singleton<LRS>.Instance["Default", "Default"]);
            _connectingPoints = new ConnectingPointInfoInfoList();
            _dimensioningPoints = new PointInfoList();
        }

        public Composition Composition { get; set; }

        public PointInfoList DimensioningPoints
        {
            get { return _dimensioningPoints; }
            set { _dimensioningPoints = value; }
        }

        public ConnectingPointInfoInfoList ConnectingPoints
        {
            get { return _connectingPoints; }
            set { _connectingPoints = value; }
        }

        public override CategoryType CategoryType
        {
            get { return CategoryType.Assembly; }
        }

        public override bool IsNotCountable()
        {
            return false;
        }

        public override void Save(int fid, IStorage storageWrite)
        {
            base.Save(fid, storageWrite);

            // The composition is written only for fid greater than zero, while both point lists
            // are written for any fid. A null storage skips every write, but serialization still
            // runs.
            SaveComposition(fid, Composition, storageWrite);

            SaveConnectionPoints(fid, storageWrite);

            SaveDimensionPoints(fid, storageWrite);
        }

        private void SaveDimensionPoints(int fid, IStorage storageWrite)
        {
            byte[] buffer = FileManager.SerializeObject(_dimensioningPoints);

            storageWrite?.StorageSaveImmediately(fid, "mps_info", buffer);
        }

        private void SaveConnectionPoints(int fid, IStorage storageWrite)
        {
            byte[] buffer = FileManager.SerializeObject(_connectingPoints);

            storageWrite?.StorageSaveImmediately(fid, "connpoint", buffer);
        }

        public override bool Load(int fid, IStorageRead storage, Library.Interfaces.ILibEntityLoadParameters parameters = null)
        {
            // An entity that is already loaded returns true at once without rereading storage.
            if (Loaded)
                return true;

            base.Load(fid, storage, parameters);

            // For fid -1 only the base data is loaded; the composition and point lists keep their
            // current values.
            if (fid == -1)
                return true;

            var composition = LoadComposition(fid, storage);

            // LoadComposition yields null for fid zero or less, for a missing or empty buffer, or
            // for a buffer holding another type; in each case the existing composition is kept.
            if (composition != null)
                Composition = composition;

            LoadConnectionPoints(fid, storage);

            LoadDimensionPoints(fid, storage);

            return true;
        }

        private void LoadDimensionPoints(int fid, IStorageRead storage)
        {
            byte[] buffer = storage?.StorageGetDataBuffer(fid, "mps_info");

            if (buffer != null && buffer.Length != 0)
                _dimensioningPoints = (PointInfoList)FileManager.DeserializeObject(buffer);
        }

        private void LoadConnectionPoints(int fid, IStorageRead storage)
        {
            byte[] buffer = storage?.StorageGetDataBuffer(fid, "connpoint");
            if (buffer != null && buffer.Length != 0)
            {
                // A buffer that does not deserialize to a ConnectingPointInfoInfoList empties the
                // current list in place instead of replacing it.
                if (FileManager.DeserializeObject(buffer) is ConnectingPointInfoInfoList list)
                {
                    _connectingPoints = list;
                }
                else
                {
                    this._connectingPoints.Clear();
                }
            }
        }

        public void SaveComposition(int fid, Composition compositions, IStorage storageWrite)
        {
            if (fid > 0)
            {
                var buffer = FileManager.SerializeObject(compositions);

                storageWrite?.StorageSaveImmediately(fid, "compositions", buffer);
            }
        }

        public Composition LoadComposition(int fid, IStorageRead storage)
        {
            Composition composition = null;
            if (fid > 0)
            {
                var buffer = storage?.StorageGetDataBuffer(fid, "compositions");

                if (buffer != null && buffer.Length != 0)
                    composition = FileManager.DeserializeObject(buffer) as Composition;
            }

            return composition;
        }

        public virtual bool UpdateLinkedEntities(PartLinkChanges changes, bool isNewPart)
        {
            bool modified = false;

            // Only the composition's part instances are checked; connection points and handles are
            // left unchanged.
            modified |= UpdateCompositionParts(Composition.Parts, changes, isNewPart);
            return modified;
        }

        private bool UpdateCompositionParts(AsminfoListPart parts, PartLinkChanges changes, bool isNewPart)
        {
            bool modified = false;
            foreach (AsmInfoPart asmInfoPart in parts.ToArray())//since list entries might be removed, take a copy
            {
                var guidVer = new GUIDVer(asmInfoPart.P_GUID, asmInfoPart.Version);
                if (!changes.Contains(guidVer))
                {
                    continue;
                }

                // Example: with KeepBoth for an existing part (isNewPart false), the instance
                // keeps its old P_GUID and Version. With any other resolution, or for a new part,
                // it is pointed at linkChange.GuidVer.
                var (linkChange, conflictResolution) = changes[guidVer];
                if (linkChange is null)//part was deleted and has to be removed from assemblies
                {
                    parts.Remove(asmInfoPart);
                }
                else if (conflictResolution != ConflictResolution.KeepBoth || isNewPart)
                {
                    asmInfoPart.P_GUID = linkChange.GuidVer.GUID;
                    asmInfoPart.Version = linkChange.GuidVer.Version;
                    modified = true;
                }
            }
            return modified;
        }

        public virtual List<GUIDVer> GetLinkedEntities()
        {
            // One entry per instance, so a part used three times appears three times.
            return Composition.Parts.Select(p => new GUIDVer(p.P_GUID, p.Version)).ToList();
        }
    }
}
