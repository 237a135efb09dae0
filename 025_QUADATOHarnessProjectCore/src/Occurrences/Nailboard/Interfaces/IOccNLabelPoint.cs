/*
 * Contract for derived nailboard label occurrences that bundles their display settings: layer,
 * line pattern, width, colour, font, visibility flags, and several size, translation and
 * text-centre value holders.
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
    public interface IOccNLabelPoint : IOccLabel, IDerivedDrawingOccurrence
    {
        LayerDataStorage Layer_UI { get; set; }
        /// <summary>
        /// Read-only, unlike Width_VH, which can be set.
        /// </summary>
        ValueHolder LabelWidth { get; }
        LPattern LinePattern { get; set; }
        ValueHolder Width_VH { get; set; }
        FlexColor LabelColor { get; set; }
        /// <summary>
        /// Read-only counterpart of LabelColor.
        /// </summary>
        FlexColor LabelColor_RO { get; }
        FlexFont FontUI { get; set; }
        bool ShowLabels { get; set; }
        /// <summary>
        /// When set, display configuration is not applied to this label.
        /// </summary>
        bool AvoidApplyDisplayConfiguration { get; set; }

        /// <summary>
        /// ValueHolder with the settings of the size of the special component.
        /// </summary>
        ValueHolder Size_VH { get; set; }

        /// <summary>
        /// ReadOnly property - size of the special component when LabelWidth is ignored
        /// </summary>
        ValueHolder Size_VH_RO { get; }

        ValueHolder LabelSize_VH { get; }
        /// <summary>
        /// A read-only list of value holders, unlike TextCenter_VH, which can be replaced.
        /// </summary>
        ValueHolderList Translation_VH { get; }
        ValueHolderList TextCenter_VH { get; set; }
    }
}
