// The identity of an object in a platform project.
using System;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.PlatformCore.P8Objects
{
    /// <summary>
    /// A platform object is named by the table (object type) it lives in and its id there, written
    /// "table/id". Ids below zero are artificial: objects made up on this side that the platform never had.
    /// </summary>
    [SerializedClass("p8fullid")]
    public sealed class FullObjectId : IEquatable<FullObjectId>
    {
        private const char Separator = '/';

        public static readonly FullObjectId Invalid = new FullObjectId(0, 0);

        [Serialized("p8TypeId")]
        public int P8TypeId { get; private set; }

        [Serialized("p8ObjectId")]
        public int P8ObjectId { get; private set; }

        public FullObjectId(int tableId, int objectId)
        {
            P8TypeId = tableId;
            P8ObjectId = objectId;
        }

        /// <summary>
        /// Parses "table/id"; text that is not of that form gives the invalid id.
        /// </summary>
        public FullObjectId(string text)
        {
            string[] parts = (text ?? string.Empty).Split(Separator);
            if (parts.Length == 2 && int.TryParse(parts[0], out int table) && int.TryParse(parts[1], out int id))
            {
                P8TypeId = table;
                P8ObjectId = id;
            }
        }

        public bool IsValid => P8TypeId != 0 && P8ObjectId != 0;

        public bool IsArtificial => P8ObjectId < 0;

        /// <summary>
        /// An id the platform gave (valid and not made up on this side).
        /// </summary>
        public bool IsPlatformOrigin => IsValid && !IsArtificial;

        public static explicit operator string(FullObjectId id) => id?.ToString();

        public override string ToString() => $"{P8TypeId}{Separator}{P8ObjectId}";

        public bool Equals(FullObjectId other) => !(other is null) && other.P8TypeId == P8TypeId && other.P8ObjectId == P8ObjectId;

        public override bool Equals(object obj) => Equals(obj as FullObjectId);

        public override int GetHashCode() => (P8TypeId * 397) ^ P8ObjectId;

        public static bool operator ==(FullObjectId a, FullObjectId b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(FullObjectId a, FullObjectId b) => !(a == b);
    }
}
