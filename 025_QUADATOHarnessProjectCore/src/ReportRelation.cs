/*
 * Relation to a report by ID. GetObject resolves it through the FlexReport registry on every call
 * and returns null when no report holds that ID.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Reflection;
using System;

using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore
{
    [System.Serializable]
    [SerializedClass("reprel")]
    public class ReportRelation : QUADATO.Harness.Core.Relations.BaseRelation
    {
        /// <summary>
        /// The parameterless form, which CreateCloneInstance uses, presets the AOXRelation type;
        /// the other form takes the type from the caller.
        /// </summary>
        public ReportRelation() : base()
        {
            this._relationType = QUADATO.Harness.Core.RelationType.AOXRelation;
        }
        public ReportRelation(string id, QUADATO.Harness.Core.RelationType type)
            : base(id, type)
        {
        }

        public override object GetObject()
        {
            return FlexReport.FindInstance(_ID);
        }
        
        protected override QUADATO.Harness.Core.Relations.BaseRelation CreateCloneInstance()
        { return new ReportRelation(); }
    }
}
