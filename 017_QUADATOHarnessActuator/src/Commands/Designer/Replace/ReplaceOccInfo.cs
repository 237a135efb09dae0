/*
 * Pairs an occurrence with a target library ID and defines value equality over the occurrence ID
 * and the library ID, so matching pairs compare equal, also through ==, and hash alike.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer.Replace
{
    using QUADATO.Harness.ProjectCore.Occurrences;
    using System;

    public class ReplaceOccInfo
    {
        public BaseOccurrence OccToReplace { get; set; }

        public string NewLibraryID { get; set; }

        #region Operators

        /// <summary>
        /// XOR of the two ID hashes; without an occurrence it uses the object's own hash, matching
        /// the identity fallback in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            if (OccToReplace == null)
                return base.GetHashCode();
            else
                return OccToReplace.ID.GetHashCode() ^ NewLibraryID.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Equality compares the occurrence ID and the library ID; with no occurrence set, it
            // falls back to object identity.
            var other = obj as ReplaceOccInfo;
            if ((object)other == null)
                return false;
            if (OccToReplace == null || other.OccToReplace == null)
                return ReferenceEquals(this, other);
            return object.Equals(OccToReplace.ID, other.OccToReplace.ID) && string.Equals(NewLibraryID, other.NewLibraryID);
        }

        /// <summary>
        /// Both null gives true and only the left null gives false; otherwise Equals decides, which
        /// also returns false for a null right side.
        /// </summary>
        public static bool operator ==(ReplaceOccInfo a, ReplaceOccInfo b)
        {
            if ((object)a == null)
            {
                return (object)b == null;
            }
            return a.Equals(b);
        }

        public static bool operator !=(ReplaceOccInfo a, ReplaceOccInfo b)
        {
            return !(a == b);
        }

        #endregion Operators
    }
}
