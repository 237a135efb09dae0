using System;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.AppCore.FormsDebug.RelationsComparer
{
    /// <summary>
    /// Represents a relation using occurrence's name (also stored) so that results from two organizers with different IDs can be compared.
    /// Relation type and order are saved as strings to avoid checking valid enum values and int parse while checking lists intersection.
    /// </summary>
    public class RelationSerialized
    {
        private static readonly string SEPARATOR = ";";

        private string _masterName;
        private string _masterID;
        private string _slaveName;
        private string _slaveID;
        private string _relationType;
        private string _order;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelationSerialized"/> class.
        /// </summary>
        /// <param name="master">The master.</param>
        /// <param name="slave">The slave.</param>
        public RelationSerialized(BaseOccurrence master, BaseOccurrence slave)
        {
            // Names are kept beside IDs so lists from organizers whose IDs differ can still be
            // matched by name.
            _masterName = master.Name;
            _masterID = master.ID;
            _slaveID = slave.ID;
            _slaveName = slave.Name;
            var rel = master.ParentOrganizer.GetRelation(master, slave);
            // With no relation found, type and order stay null and are written as empty fields.
            if (rel != null)
            {
                _relationType = rel.Type.ToString();
                _order = rel.Order.ToString();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelationSerialized"/> class.
        /// </summary>
        /// <param name="serializationString">The serialization string.</param>
        /// <exception cref="System.ArgumentException"></exception>
        public RelationSerialized(string serializationString)
        {
            // The fields are joined by ";" with no escaping, so a name or ID holding ";" gives
            // more than six fields and the line is rejected.
            var split = serializationString.Split(new[] {SEPARATOR}, StringSplitOptions.None);
            // Field order is master name, slave name, master ID, slave ID, type, order, the same
            // order as SerializationString.
            if (split.Length == 6)
            {
                _masterName = split[0];
                _slaveName = split[1];
                _masterID = split[2];
                _slaveID = split[3];
                _relationType = split[4];
                _order = split[5];
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Determine if our relation is the same as another <paramref name="other" />
        /// </summary>
        /// <param name="other">The relation to compare this one to</param>
        /// <param name="comparison">The occurrence parameters of the comparison</param>
        /// <returns></returns>
        public bool IsSameAs(RelationSerialized other, OccurrenceComparison comparison)
        {
            // None matches everything; flags that are set must all match.
            if (comparison == OccurrenceComparison.None)
            {
                return true;
            }

            // Type and order are never compared, so relations differing only in those count as the
            // same.
            if (comparison.HasFlag(OccurrenceComparison.Name))
            {
                if (MasterName != other.MasterName || SlaveName != other.SlaveName)
                {
                    return false;
                }
            }

            if (comparison.HasFlag(OccurrenceComparison.ID))
            {
                if (MasterId != other.MasterId || SlaveId != other.SlaveId)
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Must keep the field order read by the string constructor.
        /// </summary>
        public string SerializationString => _masterName + ";" + _slaveName + ";" + _masterID + ";" + _slaveID + ";" + _relationType + ";" + _order;
        
        public string MasterName => _masterName;

        public string MasterId => _masterID;

        public string SlaveName => _slaveName;

        public string SlaveId => _slaveID;

        public string RelationType => _relationType;

        public string Order => _order;

        public RelationType? RelationTypeParsed
        {
            get
            {
                // Returns null rather than throwing when the stored text is empty or is not a
                // RelationType name.
                if (Enum.TryParse(_relationType, out RelationType res))
                {
                    return res;
                }

                return null;
            }
        }

        public int? OrderParsed
        {
            get
            {
                if (int.TryParse(_order, out int res))
                {
                    return res;
                }

                return null;
            }
        }
    }
}
