// Stand-in for the platform's native core: the state behind the data model's native objects. A project holds its
// objects; an object holds its type, identifier and property list; a property list holds, per property id, the
// values by index. Writes inside an open undo recording are logged so they can be rolled back or undone.
using System.Collections.Generic;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>The values of one native property value: by index (0 a plain value, 1..n several values).</summary>
    public sealed class PropertyValueState
    {
        public readonly SortedDictionary<int, object> Entries = new SortedDictionary<int, object>();

        public PropertyValueState Clone()
        {
            PropertyValueState copy = new PropertyValueState();
            foreach (KeyValuePair<int, object> entry in this.Entries)
            {
                copy.Entries[entry.Key] = entry.Value;
            }
            return copy;
        }
    }

    /// <summary>A native property list: the values of each property id.</summary>
    public sealed class PropertyListState
    {
        public readonly Dictionary<ushort, PropertyValueState> Values = new Dictionary<ushort, PropertyValueState>();

        /// <summary>The project whose undo log records the writes; none for a free-standing list.</summary>
        public ProjectState Project;
    }

    /// <summary>A native data-model object.</summary>
    public sealed class ObjectState
    {
        public uint TypeId;
        public long ObjectId;
        public ProjectState Project;
        public ObjectState Parent;
        public string Name = "";
        public bool Locked;

        /// <summary>Values the object holds besides its properties (its location, visibility, layer ...), by name.</summary>
        public readonly Dictionary<string, object> Attributes = new Dictionary<string, object>();
        public readonly PropertyListState Properties = new PropertyListState();
        public readonly List<ObjectState> Children = new List<ObjectState>();

        /// <summary>The native property list block that stands for Properties, made on first use.</summary>
        public System.IntPtr PropertyListBlock;

        public bool IsTransient
        {
            get { return this.Project == null; }
        }
    }

    /// <summary>A write that can be taken back: the property's values before it.</summary>
    public sealed class UndoRecord
    {
        public PropertyListState List;
        public ushort Id;
        public PropertyValueState Before;
        public ObjectState Added;
    }

    /// <summary>A native project: its objects and the log of writes not yet made final.</summary>
    public sealed class ProjectState
    {
        private long m_nextId = 1;
        public string FileName;
        public ushort Id;

        /// <summary>The object that stands for the project itself (its properties).</summary>
        public ObjectState Root;
        public readonly List<ObjectState> Objects = new List<ObjectState>();

        /// <summary>Adds the object to the project (an undo takes the addition back).</summary>
        public ObjectState Add(ObjectState obj)
        {
            obj.Project = this;
            obj.ObjectId = this.m_nextId++;
            obj.Properties.Project = this;
            this.Objects.Add(obj);
            this.Log(new UndoRecord { Added = obj });
            return obj;
        }

        public void Log(UndoRecord record)
        {
            UndoLog.Log(record);
        }
    }

    /// <summary>
    /// The open recordings (transactions, undo steps) of the native core, innermost last; each logs the writes made
    /// while it is open. A closed recording's writes join the enclosing one, so an outer undo still takes them back.
    /// </summary>
    public static class UndoLog
    {
        private static readonly List<List<UndoRecord>> s_recordings = new List<List<UndoRecord>>();

        public static int Depth
        {
            get { return s_recordings.Count; }
        }

        public static void Log(UndoRecord record)
        {
            if (s_recordings.Count > 0)
            {
                s_recordings[s_recordings.Count - 1].Add(record);
            }
        }

        public static List<UndoRecord> Begin()
        {
            List<UndoRecord> recording = new List<UndoRecord>();
            s_recordings.Add(recording);
            return recording;
        }

        public static void End(List<UndoRecord> recording)
        {
            int index = s_recordings.IndexOf(recording);
            if (index < 0)
            {
                return;
            }
            s_recordings.RemoveAt(index);
            if (index > 0)
            {
                s_recordings[index - 1].AddRange(recording);
            }
        }

        /// <summary>Takes back the writes of the recording, newest first.</summary>
        public static void Rollback(List<UndoRecord> recording)
        {
            for (int i = recording.Count - 1; i >= 0; i--)
            {
                UndoRecord record = recording[i];
                if (record.Added != null)
                {
                    if (record.Added.Project != null)
                    {
                        record.Added.Project.Objects.Remove(record.Added);
                    }
                    if (record.Added.Parent != null)
                    {
                        record.Added.Parent.Children.Remove(record.Added);
                    }
                    record.Added.Project = null;
                    record.Added.Properties.Project = null;
                }
                else if (record.Before == null)
                {
                    record.List.Values.Remove(record.Id);
                }
                else
                {
                    record.List.Values[record.Id] = record.Before;
                }
            }
            recording.Clear();
        }
    }
}
