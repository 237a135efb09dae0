/*
 * A rule that accepts a relation only when it is among the slave relations the controller's
 * organizer lists for it. It also requires that the base check on controller type and relation
 * type passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Reflection;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules
{
    public class OccRuleMasterTypeRelationType : OccRuleOccTypeRelType
    {
        public OccRuleMasterTypeRelationType(TypeComparer controlerComparer, RelationType relationType, RelationPrescription action) :
            base(controlerComparer, relationType, action)
        {
        }

        public override bool Match(BaseOccurrence controlerOcc, IRelation relation)
        {
            // The list is fetched on every call through controlerOcc.ParentOrganizer, so
            // controlerOcc must be non-null before base.Match's own null test is reached.
            IEnumerable<IRelation> rel = controlerOcc.ParentOrganizer.GetSlaveRelationsOcc(controlerOcc);
            // With && a relation outside the list returns false without running the type
            // comparison.
            return rel.Contains(relation) && base.Match(controlerOcc, relation);
        }

        #region ToString()
        public override string ToString()
        {
            // The text names the direction, the controller comparer and the required relation
            // type.
            return "Master->RelationType : [" + ControlerComparer.ToString() + "] [" + _relType.ToString() + "]";
        }
        #endregion
    }
}
