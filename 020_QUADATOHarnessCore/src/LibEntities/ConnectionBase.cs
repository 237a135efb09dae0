/*
 * A library entity that keeps a list of connecting points and stores it under the key "connpoint"
 * next to the base entity data. Save serializes the list through FileManager and writes it only
 * when storage is given. Load returns early once the entity is loaded. It then loads the base data
 * and accepts either a serialized ConnectingPointInfoInfoList or a plain
 * List<ConnectingPointInfo>.
 */
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.LibEntities
{
	public class ConnectionBase : LibEntityHD, IConnectionPointsLibEntity, ILibEntity
	{
		protected ConnectingPointInfoInfoList _connectingPoints;

		public ConnectingPointInfoInfoList ConnectingPoints
		{
			get
			{
				return _connectingPoints;
			}
			set
			{
				_connectingPoints = value;
			}
		}

		public ConnectionBase()
		{
			_connectingPoints = new ConnectingPointInfoInfoList();
		}

		/// <summary>
		/// Unlike the parameterless constructor, this one creates no list here.
		/// </summary>
		public ConnectionBase(Core.Library.GenericPart p)
			: base(p)
		{
		}

		public override void Save(int fid, IStorage storageWrite)
		{
			base.Save(fid, storageWrite);
			// The list is serialized even when storageWrite is null.
			byte[] array = Serialization.Managers.FileManager.SerializeObject(_connectingPoints);
			if (storageWrite != null)
			{
				storageWrite.StorageSaveImmediately(fid, "connpoint", array, false);
			}
		}

		public override bool Load(int fid, IStorageRead storage, Library.Interfaces.ILibEntityLoadParameters parameters = null)
		{
			if (Loaded)
			{
				return true;
			}
			base.Load(fid, storage, parameters);
			// A fid of -1 stops after the base data, so no connecting points are read.
			if (fid == -1)
			{
				return true;
			}
			byte[] array = storage?.StorageGetDataBuffer(fid, "connpoint", false);
			// A missing or empty buffer leaves the current list untouched.
			if (array != null && array.Length != 0)
			{
				object obj = Serialization.Managers.FileManager.DeserializeObject(array);
				if (obj is ConnectingPointInfoInfoList)
				{
					_connectingPoints = obj as ConnectingPointInfoInfoList;
				}
				else if (obj is System.Collections.Generic.List<ConnectingPointInfo>)
				{
					_connectingPoints = new ConnectingPointInfoInfoList(obj as System.Collections.Generic.List<ConnectingPointInfo>);
				}
				else
				{
					// An unrecognized payload empties the list.
					_connectingPoints.Clear();
				}
			}
			return true;
		}
	}
}
