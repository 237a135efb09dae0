/*
 * Stores placement data for leading parts: a list of LPInfo records pairing a 3D GUID with a 2D
 * GUID, a position and a rotation, and a list of path records with two end points. LeadingPart
 * keeps both lists and writes each to its own named chunk after the base save. Load reads them
 * back only on the first load and only for a fid other than -1. Get2DLPInfo looks up a record by
 * its 3D GUID.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core.LibEntities
{
    [SerializedClass("elpinfo")]
    public class LPInfo
    {
        [Serialized("pos")]
        public Point3 Position;
        [Serialized("rot")]
        public Single Rotation;
        [Serialized("guid3")]
        public string GUID3D;
        [Serialized("guid2")]
        public string GUID2D;

        public LPInfo()
        { }

        public LPInfo(string g3, string g2, Point3 pos, Single ori)
        {
            this.Position = pos;
            this.Rotation = ori;
            GUID3D = g3;
            GUID2D = g2;
        }

        /// <summary>
        /// Builds a new record with the same four values through the full constructor.
        /// </summary>
        public LPInfo Clone()
        {
            return new LPInfo(this.GUID3D, this.GUID2D, this.Position, this.Rotation);
        }
    }

    [Serializable]
    [SerializedClass("elpinfolist")]
    public class LPInfoLIst  : List<LPInfo>
    {
        public LPInfoLIst(){}
    }

    [Serializable]
    [SerializedClass("vPathInfo")]
    public class PathInfo
    {
        [Serialized("p")]
        public string Path;
        [Serialized("ep1")]
        public string EP1;
        [Serialized("ep2")]
        public string EP2;
        public PathInfo()
        {}
        public PathInfo(string path, string endPoint1, string endPoint2)
            : this()
        {
            Path = path;
            EP1 = endPoint1;
            EP2 = endPoint2;
        }
    }

    [Serializable]
    [SerializedClass("vPathInfoList")]
    public class PathInfoList : List<PathInfo>
    {
      public PathInfoList() { }
    }

	public class LeadingPart : LibEntityHD
	{
        /// <summary>
        /// Chunk names under which Save writes and Load reads the two lists; changing them would
        /// stop previously stored lists from being found.
        /// </summary>
        private const string CHUNK_MATING = "leadingInfo";
        private const string CHUNK_PATHINFO = "pathsInfo";
		private LPInfoLIst _l = new LPInfoLIst();
        private PathInfoList _virtualPaths = new PathInfoList();

		public LeadingPart()
			: base()
		{
		}

        public LeadingPart(GenericPart p) : 
            base(p)
        { }



        /// <summary>
        /// Exposes the live list, so additions made through this property are what Save serializes.
        /// </summary>
        public List<LPInfo> LPInfoList { get { return _l; } }

        public List<PathInfo> VirtualPathInfos { get { return _virtualPaths; } }

		public override CategoryType CategoryType
		{
			get { return CategoryType.LeadingPart; }
		}

		/// <summary>
		/// Linear search returning the first record whose GUID3D equals the argument, or null when
		/// none matches or the list is empty.
		/// </summary>
		public LPInfo Get2DLPInfo(string guid3D)
		{
			foreach(LPInfo ilp in _l)
			{
				if(ilp.GUID3D == guid3D)
				{return ilp;}
			}
			return null;
        }
        public override bool IsNotCountable()
        {
            return false;
        }
        public override void Save(int fid, IStorage storageWrite)
        {
            base.Save(fid, storageWrite);

            var idrbytes = FileManager.SerializeObject(_l);
			// The list is serialized even when storageWrite is null; only the write is skipped.
			if(storageWrite != null)
				storageWrite.StorageSaveImmediately(fid, CHUNK_MATING, idrbytes);

            idrbytes = FileManager.SerializeObject(_virtualPaths);
			if(storageWrite != null)
				storageWrite.StorageSaveImmediately(fid, CHUNK_PATHINFO, idrbytes);
        }

		public override bool Load(int fid, IStorageRead storage, QUADATO.Harness.Core.Library.Interfaces.ILibEntityLoadParameters parameters = null)
		{
			if (Loaded)
				return true;
			base.Load(fid, storage, parameters);
			// For fid -1 neither chunk is read and both lists keep their current contents.
			if(fid == -1)
			return true;

			var idrbytes = storage != null?storage.StorageGetDataBuffer(fid, CHUNK_MATING, false):null;
			// An absent or empty chunk leaves the list unchanged.
			if (idrbytes != null && idrbytes.Length > 0)
			{
                _l = (LPInfoLIst)FileManager.DeserializeObject(idrbytes);
			}

            idrbytes = storage != null?storage.StorageGetDataBuffer(fid, CHUNK_PATHINFO, false):null;
			if (idrbytes != null && idrbytes.Length > 0)
			{
                _virtualPaths = (PathInfoList)FileManager.DeserializeObject(idrbytes);
			}
			return true;
		}
	}

}
