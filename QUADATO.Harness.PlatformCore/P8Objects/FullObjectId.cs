// New file (issue 16): the identity of an object in a platform project.
using System;

namespace QUADATO.Harness.PlatformCore.P8Objects
{
    /// <summary>
    /// A platform object is named by the table (object type) it lives in and its id there, written
    /// "table/id". Ids below zero are artificial: objects made up on this side that the platform never had.
    /// </summary>
    [Serializable]
    public sealed class FullObjectId : IEquatable<FullObjectId>
    {
        private const char Separator = '/';

        public static readonly FullObjectId Invalid = new FullObjectId(0, 0);

        public int TableId { get; }

        public int ObjectId { get; }

        public FullObjectId(int tableId, int objectId)
        {
            TableId = tableId;
            ObjectId = objectId;
        }

        /// <summary>
        /// Parses "table/id"; text that is not of that form gives the invalid id.
        /// </summary>
        public FullObjectId(string text)
        {
            string[] parts = (text ?? string.Empty).Split(Separator);
            if (parts.Length == 2 && int.TryParse(parts[0], out int table) && int.TryParse(parts[1], out int id))
            {
                TableId = table;
                ObjectId = id;
            }
        }

        public bool IsValid => TableId != 0 && ObjectId != 0;

        public bool IsArtificial => ObjectId < 0;

        public static explicit operator string(FullObjectId id) => id?.ToString();

        public override string ToString() => $"{TableId}{Separator}{ObjectId}";

        public bool Equals(FullObjectId other) => !(other is null) && other.TableId == TableId && other.ObjectId == ObjectId;

        public override bool Equals(object obj) => Equals(obj as FullObjectId);

        public override int GetHashCode() => (TableId * 397) ^ ObjectId;

        public static bool operator ==(FullObjectId a, FullObjectId b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(FullObjectId a, FullObjectId b) => !(a == b);
    }
}
