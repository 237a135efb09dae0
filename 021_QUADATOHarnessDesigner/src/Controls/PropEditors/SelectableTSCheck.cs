/*
 * Drives a tri-state check box for the Selectable flag across the selection. It collects the
 * distinct Selectable values of the selected occurrences. A terminal strip contributes the flags
 * of its contained occurrences and graphical accessories instead of its own flag, unless it has
 * none of them. Two distinct values make the box indeterminate; otherwise it shows the boolean
 * passed in vals[0].
 */
namespace QUADATO.Harness.Designer.Controls.PropEditors
    {
    using QUADATO.Harness.AppCore.PropGrid;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Core.Extensions;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Defines check box for other occurrences fixing
    /// </summary>
    public class SelectableTSCheck : PICheckBox
        {
        /// <summary>
        /// Set control values according given selected objects
        /// </summary>
        /// <param name="vals">Object selected values (sender[i] is a class of vals[i])</param>
        /// <param name="senders">Classes of the selected objects</param>
        public override void SetValue(object[] vals, object[] senders)
            {
            // _raiseev is held false while the state is loaded and set back to true at the end.
            _raiseev = false;

            // vals[0] must be a boolean, and it is the value shown whenever the selection agrees.
            var selValue = (bool)vals[0];
            var values = new HashSet<bool>();
            foreach (var selOcc in senders.OfType<BaseOccurrence>())
                {
                if (selOcc is OccTerminalStrip)
                    {
                    // A strip with contents adds only its contents' flags. For example, a strip
                    // whose flag is true, with contents that are all false, yields {false}.
                    var subOccs = (selOcc as OccTerminalStrip).GetAllOccurrences().Concat(selOcc.GetGraphicalAccessories()).ToList();
                    if (subOccs.Any())
                        values.AddRange(subOccs.Select(o => o.Selectable));
                    else
                        values.Add(selOcc.Selectable);
                    }
                else
                    {
                    values.Add(selOcc.Selectable);
                    }
                }

            // The HashSet keeps distinct values only, so a count above one means both true and
            // false occur. An empty selection gives a count of zero and shows vals[0].
            if (values.Count > 1)
                {
                CheckState = System.Windows.Forms.CheckState.Indeterminate;
                }
            else
                {
                Checked = selValue;
                CheckState = selValue ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
                }

            _raiseev = true;
            }
        }
    }
