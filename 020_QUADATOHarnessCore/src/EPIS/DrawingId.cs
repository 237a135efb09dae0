// QUADATO.Harness.Core.EPIS.DrawingId, the key of the drawing sources
// that the EPIS document export uses. An id with its
// drawing source type, equal when both are equal (it keys a dictionary).
using System;

namespace QUADATO.Harness.Core.EPIS
{
    public class DrawingId : IEquatable<DrawingId>
    {
        public DrawingId(string id, DrawingSourceType type)
        {
            Id = id;
            Type = type;
        }

        /// <summary>A whole group of drawing sources, without an id.</summary>
        public DrawingId(DrawingSourceType type) : this(null, type)
        {
        }

        public string Id { get; }

        public DrawingSourceType Type { get; }

        /// <summary>The whole group of its type (no id given): every harness or cable unit of the document.</summary>
        public bool AllPossibleDrawings => Id == null;

        public bool Equals(DrawingId other)
        {
            return other != null && Id == other.Id && Type == other.Type;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DrawingId);
        }

        public override int GetHashCode()
        {
            return ((Id ?? string.Empty).GetHashCode() * 397) ^ (int)Type;
        }

        public override string ToString()
        {
            return Type + ":" + Id;
        }
    }
}
