/*
 * Mirrors the master-side rule but draws on the controller's master relations. A relation must
 * appear in that list and pass the base check on controller type and relation type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Reflection;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules
{
    class OccRuleSlaveTypeRelationType : OccRuleOccTypeRelType
    {
        public OccRuleSlaveTypeRelationType(TypeComparer controlerComparer, RelationType relationType, RelationPrescription action) : 
            base(controlerComparer, relationType, action)
        {
        }

        public override bool Match(BaseOccurrence controlerOcc, IRelation relation)
        {
            // The list is fetched on every call through controlerOcc.ParentOrganizer, so a null
            // controlerOcc fails here before base.Match can test it.
            IEnumerable<IRelation> rel = controlerOcc.ParentOrganizer.GetMasterRelationsOcc(controlerOcc);
            // The membership test runs first; base.Match is only evaluated for relations found in
            // the list.
            return rel.Contains(relation) && base.Match(controlerOcc, relation);
        }

        #region ToString()
        public override string ToString()
        {
            return "Slave->RelationType : [" + ControlerComparer.ToString() + "] [" + _relType.ToString() + "]";
        }
        #endregion
    }
}
