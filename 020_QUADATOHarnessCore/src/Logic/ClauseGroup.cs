namespace QUADATO.Harness.Core.Logic
{
    /// <summary>
    /// Groups compare by GroupId only, so distinct instances with the same id are equal.
    /// ExcludeGroup therefore equals any group with id -1.
    /// </summary>
    public class ClauseGroup
    {
        private readonly int _groupId;

        public ClauseGroup(int groupID)
        {
            _groupId = groupID;
        }

        /// <summary>
        /// Identificator for members of the same logic group
        /// </summary>
        public int GroupId { get { return _groupId; } }

        /// <summary>
        /// Exclude Group is group with number -1 to mark terms that must me evaluated in conjunctive SQL query later
        /// </summary>
        public static ClauseGroup ExcludeGroup { get { return new ClauseGroup(-1); } }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;

            var other = obj as ClauseGroup;
            if (other != null)
            {
                return other.GroupId == GroupId;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The hash depends on GroupId alone, which keeps it consistent with Equals.
            return 7 * GroupId.GetHashCode();
        }
    }
}
