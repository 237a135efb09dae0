/*
 * Maps each wire to its pin pair, which WireBinder2 shows as First for the start and Second for
 * the end. The entries are reported as key-value pairs, one per wire, since dictionary keys are
 * unique.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.DataStructures;

namespace QUADATO.Harness.Designer.Forms.Binders
{
    public class WireList2 : Dictionary<IOccWire, Pair<IOccPin, IOccPin>>, IReportable<KeyValuePair<IOccWire, Pair<IOccPin, IOccPin>>>
    {

        public IEnumerable<KeyValuePair<IOccWire, Pair<IOccPin, IOccPin>>> Iterator
        {
            get
            {
                return this;
            }
        }

        public event EventHandler DataChanged;

        /// <summary>
        /// Adding or removing entries does not raise DataChanged, so callers fire it through this
        /// method once their edits are done.
        /// </summary>
        public void OnDataChange()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

    }
}
