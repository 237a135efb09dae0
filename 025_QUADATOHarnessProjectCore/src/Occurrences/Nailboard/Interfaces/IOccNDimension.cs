/*
 * Contract for nailboard dimension texts. It holds editable text, font, prefix and suffix, plus
 * flags for showing units and for a custom value. It also has a read-only text variant and
 * GetShownText for the string that is displayed.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;

using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces
{
    public interface IOccNDimension
    {
        bool ShowUnits { get; set; }
        string TextUI { get; set; }
        /// <summary>
        /// Read-only counterpart of TextUI.
        /// </summary>
        string TextUI_RO { get; }

        bool IsCustomValue { get; set; }
        FlexFont FontUI { get; set; }

        string TextPrefix { get; set; }
        string TextSuffix { get; set; }
        string GetShownText();
    }
}
