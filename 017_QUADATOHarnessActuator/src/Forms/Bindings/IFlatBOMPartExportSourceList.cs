/*
 * Wraps a sequence of report entries as a reportable source, exposing it for iteration and raising
 * DataChanged when OnDataChange is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore.Report;

namespace QUADATO.Harness.Actuator.Forms.Bindings
{
    public class IFlatBOMPartExportSourceList : IReportable<BaseReportEntry>
    {
        private readonly IEnumerable<BaseReportEntry> _parts;

        public IFlatBOMPartExportSourceList(IEnumerable<BaseReportEntry> parts)
        {
            _parts = parts;
        }

        public int Count
        {
            // Count enumerates the sequence on each call, so a lazy query is evaluated again every
            // time.
            get { return _parts.Count(); }
        }

        public IEnumerable<BaseReportEntry> Iterator
        {
            get { return _parts; }
        }

        public event EventHandler DataChanged;

        public void OnDataChange()
        {
            // The null-conditional invoke avoids an exception when no handler is subscribed.
            DataChanged?.Invoke(this, new EventArgs());
        }
    }
}
