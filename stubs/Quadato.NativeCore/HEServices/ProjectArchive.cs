// Stand-in for the platform's native core: the backup of a project (its objects, their values and the project's own
// values) as the core writes it to an archive file and reads it back on restore.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Quadato.DorvaLix.DataModel;

namespace Quadato.NativeCore.HEServices
{
    [Serializable]
    public sealed class ObjectRecord
    {
        public uint TypeId;
        public long ObjectId;
        public long ParentId = -1;
        public string Name;
        public bool Locked;
        public readonly Dictionary<string, object> Attributes = new Dictionary<string, object>();
        public readonly Dictionary<ushort, SortedDictionary<int, object>> Properties = new Dictionary<ushort, SortedDictionary<int, object>>();

        public static ObjectRecord From(ObjectState obj)
        {
            ObjectRecord record = new ObjectRecord { TypeId = obj.TypeId, ObjectId = obj.ObjectId, Name = obj.Name, Locked = obj.Locked };
            if (obj.Parent != null)
            {
                record.ParentId = obj.Parent.ObjectId;
            }
            foreach (KeyValuePair<string, object> attribute in obj.Attributes)
            {
                if (attribute.Value == null || attribute.Value.GetType().IsSerializable)
                {
                    record.Attributes[attribute.Key] = attribute.Value;
                }
            }
            foreach (KeyValuePair<ushort, PropertyValueState> value in obj.Properties.Values)
            {
                record.Properties[value.Key] = new SortedDictionary<int, object>(value.Value.Entries);
            }
            return record;
        }

        public void CopyTo(ObjectState obj)
        {
            obj.Name = this.Name;
            obj.Locked = this.Locked;
            foreach (KeyValuePair<string, object> attribute in this.Attributes)
            {
                obj.Attributes[attribute.Key] = attribute.Value;
            }
            foreach (KeyValuePair<ushort, SortedDictionary<int, object>> value in this.Properties)
            {
                PropertyValueState state = new PropertyValueState();
                foreach (KeyValuePair<int, object> entry in value.Value)
                {
                    state.Entries[entry.Key] = entry.Value;
                }
                obj.Properties.Values[value.Key] = state;
            }
        }
    }

    [Serializable]
    public sealed class ProjectArchive
    {
        public string ProjectName;
        public string Comment;
        public int Amount;
        public ObjectRecord Root;
        public readonly List<ObjectRecord> Objects = new List<ObjectRecord>();

        public void Write(string strFile)
        {
            using (FileStream stream = File.Create(strFile))
            {
                new BinaryFormatter().Serialize(stream, this);
            }
        }

        public static ProjectArchive Read(string strFile)
        {
            using (FileStream stream = File.OpenRead(strFile))
            {
                return (ProjectArchive)new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
