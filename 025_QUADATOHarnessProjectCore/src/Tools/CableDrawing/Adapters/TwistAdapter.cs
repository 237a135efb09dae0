/*
 * Narrows the cable element adapter to twist graphs, which may hold twist graphs and wires as
 * sub-occurrences. It takes control points from the matching 3D twist graph.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
  internal class TwistAdapter : CableElementAdapter
  {
    protected override IList<Type> GetAllowedSuboccurrences()
    {
      return new[] { typeof(OccCablesTwistGraph), typeof(OccWire) };
    }

    protected override IList<Type> GetAllowedOccurrences()
    {
      return new[] { typeof(OccCablesTwistGraph) };
    }

    protected override List<string> GetControlPoints(BaseOccurrence occ2D, FlexCableDrawing designer2D, FlexDesigner designer3D)
    {
      if (occ2D is ICableDrawingDerrivedOcc)
      {
        var cCableUnitChildOcc = occ2D as ICableDrawingDerrivedOcc;
        var occ3D = designer3D.GetOccurrenceByID(cCableUnitChildOcc.IDW);
        if (occ3D != null)
        {
          // The check compares exact runtime types, so a subclass of OccCablesTwistGraph gets an
          // empty list rather than its control points.
          if (GetAllowedOccurrences().Contains(occ3D.GetType()))
          {
            return (occ3D as OccCablesTwistGraph).GetAllControlPoints();
          }
          else { return new List<string>(); }
        }
      }
      // The result is also empty when the 2D occurrence has no IDW link or no 3D occurrence has
      // that ID.
      return new List<string>();
    }
  }
}
