/*
 * Shows and parses the fixed length of selected control paths. SetValue fills the text only when
 * every selection is an OccControlPath with a fixed length. It shows the first path's length,
 * formatted in length units, when all paths share one numeric value, and clears the text when they
 * differ. PrepareValueForSetToObj converts the text back into a ValueHolder, or an empty holder if
 * the text is not a usable length.
 */
namespace QUADATO.Harness.Designer.Controls.PropEditors
    {
    using QUADATO.Harness.AppCore.PropGrid;
    using QUADATO.Harness.Common;
    using QUADATO.Harness.Core.Extensions;
    using QUADATO.Harness.Core.Props;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using System;
    using System.Linq;

    /// <summary>
    /// Text box for occurrence fixed length
    /// </summary>
    public class FixedLengthTextField : PITextBox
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
                // If even one selection lacks a fixed length or is not a control path, Text is
                // left as it was.
                if (senders.All(s => s is OccControlPath occPath && occPath.HasFixedLength))
                    {
                    double _origVal = (senders[0] as OccControlPath).RequiredFixedLength.NumVal;

                    // Uses exact double equality, so 10.0 and 10.0000001 count as different and
                    // the field is blanked.
                    if (senders.Skip(1).Any(s => ((OccControlPath)s).RequiredFixedLength.NumVal != _origVal))
                        {
                        Text = string.Empty;
                        return;
                        }
                    else
                        Text = (senders[0] as OccControlPath).RequiredFixedLength.ToValueString(UNIT_CLASS.LENGTH);
                    }
                }
            }

        public override object PrepareValueForSetToObj(object valueinObj)
            {
            float len;
            int unit;
            // Blank text, text that fails to parse, and zero or negative lengths all give an empty
            // ValueHolder: "0" parses, but len > 0 rejects it.
            if (!string.IsNullOrWhiteSpace(Text) && ConvertProp.TryParseLength(Text, out len, out unit) && len > 0)
                {
                ValueHolder v = new ValueHolder(len, unit);
                // Builds the holder's string form from its number and unit in the length unit
                // class, so the returned holder carries both.
                v.ConvertToStrVal(UNIT_CLASS.LENGTH);
                return v;
                }
            else
                return new ValueHolder();
            }
        }
    }
