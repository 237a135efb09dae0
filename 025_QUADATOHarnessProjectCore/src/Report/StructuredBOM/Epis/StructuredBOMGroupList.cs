/*
 * A list of StructuredBOMGroup objects that can serve as a report source: Iterator exposes the
 * list itself, and DataChanged tells listeners about changes. The event is raised only when a
 * caller invokes OnDataChange, not by adding or removing items.
 */
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Report.StructuredBOM.Epis
{
    public class StructuredBOMGroupList : List<StructuredBOMGroup>, IReportable<StructuredBOMGroup>
    {
        [NonSerializedEvent]
        public event EventHandler DataChanged;

        public IEnumerable<StructuredBOMGroup> Iterator => this;

        public StructuredBOMGroupList()
        {
        }

        public StructuredBOMGroupList(params StructuredBOMGroup[] groups)
            : base(groups)
        {
        }

        /// <summary>
        /// Copies the references to the given groups into a new list; the group objects themselves
        /// are shared.
        /// </summary>
        public StructuredBOMGroupList(IEnumerable<StructuredBOMGroup> groups)
            : base(groups)
        {
        }

        public void OnDataChange()
        {
            DataChanged?.Invoke(this, new EventArgs());
        }
    }
}
