/*
 * Names how a report column's content is formatted: plain text, a yes-only check box or a colour
 * string. Values start at 1, so 0 is unnamed.
 */
using System.Drawing;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;

using QUADATO.Harness.Graphics.Renderables.Nailboard;

namespace QUADATO.Harness.ProjectCore.Report
{
    public enum ColumnFormating
    {
        Text = 1,
        CheckBoxYesOnly = 2,

        /// <summary>
        /// coluns contains color in the format of HDColorDlg.HDColorToString
        /// </summary>
        Color = 3,
    }
}
