/*
 * Contract for derived nailboard tie occurrences, built on the tie and derived-drawing interfaces.
 * It adds settable width and size value holders, a tie colour and a flag for showing ties.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Styling;



namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces
{
    public interface IOccNTiePoint : IOccTie, IDerivedDrawingOccurrence
    {
        ValueHolder Width_VH { get; set; }
        FlexColor TieColor { get; set; }
        ValueHolder TieSize_VH { get; set; }
        bool ShowTies { get; set; }
    }
}
