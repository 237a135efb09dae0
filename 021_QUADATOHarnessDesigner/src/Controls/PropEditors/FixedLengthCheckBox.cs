/*
 * Drives a tri-state check box from the selected objects and also updates the selected forked
 * cables. When every selection is an OccCable, the box shows checked or unchecked if all share one
 * HasFixedLength value, and indeterminate otherwise. A second, separate pass runs when every
 * selection is an OccCableForked. It sets FixedLengthByUser on each one whose library cable
 * carries no fixed-length text.
 */
namespace QUADATO.Harness.Designer.Controls.PropEditors
    {
    using QUADATO.Harness.AppCore.PropGrid;
    using QUADATO.Harness.Core.Extensions;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using System;
    using System.Linq;

    /// <summary>
    /// Defines check box for fixed length
    /// </summary>
    public class FixedLengthCheckBox : PICheckBox
        {
        /// <summary>
        /// Set control values according given selected objects
        /// </summary>
        /// <param name="vals">Object selected values (sender[i] is a class of vals[i])</param>
        /// <param name="senders">Classes of the selected objects</param>
        public override void SetValue(object[] vals, object[] senders)
            {
            if (senders != null)
                {
                if (senders.All(o => o is OccCable))
                    {
                    bool _origVal = (senders[0] as OccCable).HasFixedLength;

                    // Each cable after the first is compared with the first, and one mismatch is
                    // enough: flags true, true, false give Indeterminate.
                    if (senders.Skip(1).Any(v => (v as OccCable).HasFixedLength != _origVal))
                        {
                        CheckState = System.Windows.Forms.CheckState.Indeterminate;
                        }
                    else
                        {
                        // Checked and CheckState are both assigned so the two agree.
                        Checked = _origVal;
                        CheckState = _origVal ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
                        }
                    }
                }

            if (senders != null)
                {
                // This check does not depend on the display branch above, and unlike it, this pass
                // writes to the model objects.
                if (senders.All(s => s is OccCableForked))
                    {
                    foreach (var occForkedCable in senders.Cast<OccCableForked>())
                        {
                        // The null-conditional chain counts a missing library cable or a missing
                        // FixedLength as blank text, so those cables are flagged too.
                        if (string.IsNullOrWhiteSpace(occForkedCable.LibEntityCable?.FixedLength?.ValueHolder.StrVal))
                            {
                            occForkedCable.FixedLengthByUser = true;
                            }
                        }
                    }
                }
            }
        }
    }
