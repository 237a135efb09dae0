/*
 * Relation to a report entry by ID. It is resolved through the BaseReportEntry registry on each
 * GetObject call, with null when nothing is registered under the ID.
 */
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore
{
    [System.Serializable]
    [SerializedClass("repentryrel")]
    public class ReportEntryRelation : QUADATO.Harness.Core.Relations.BaseRelation
    {
        public ReportEntryRelation() : base()
        {
            this._relationType = RelationType.AOXReportEntryRelation;
        }

        /// <summary>
        /// A numeric ID is stored as its decimal text, so id 42 becomes "42" and matches the key
        /// that the string constructor would get.
        /// </summary>
        public ReportEntryRelation(long id, QUADATO.Harness.Core.RelationType type)
            : base(id.ToString(), type)
        {
        }
        public ReportEntryRelation(string id, QUADATO.Harness.Core.RelationType type)
            : base(id, type)
        {
        }

        public override object GetObject()
        {
            return BaseReportEntry.FindInstance(_ID);
        }
        protected override QUADATO.Harness.Core.Relations.BaseRelation CreateCloneInstance()
        { return new ReportEntryRelation(); }
    }
}
