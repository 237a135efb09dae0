/*
 * Relation that points to an occurrence by ID. GetObject resolves it through the BaseOccurrence
 * registry on each call and gives null when the ID is not registered. Clones start from the
 * parameterless constructor, which presets the AOXOccurrenceRelation type.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore
{
    [System.Serializable]
    [SerializedClass("occrel")]
    public class OccurrenceRelation : QUADATO.Harness.Core.Relations.BaseRelation
    {

        public OccurrenceRelation() : base()
        {
            this._relationType = QUADATO.Harness.Core.RelationType.AOXOccurrenceRelation;
        }

        public OccurrenceRelation(string id, QUADATO.Harness.Core.RelationType type)
            : base(id, type)
        {
        }
        /// <summary>
        /// Copies relActions into a new list, so later changes to the caller's sequence do not
        /// reach this relation; it also fixes the tree-view visibility and the order.
        /// </summary>
        public OccurrenceRelation(string id, QUADATO.Harness.Core.RelationType type, IEnumerable<QUADATO.Harness.Core.RelationAction> relActions
            , bool treeViewVisible, int order)
            : base(id, type)
        {
            this._relationSupportedActions = new List<QUADATO.Harness.Core.RelationAction>(relActions);
            this._treeViewVisible = treeViewVisible;
            this._order = order;
        }

        public override object GetObject()
        {
            return BaseOccurrence.FindInstance(_ID);
        }
        protected override QUADATO.Harness.Core.Relations.BaseRelation CreateCloneInstance()
        { return new OccurrenceRelation(); }
    }
}
