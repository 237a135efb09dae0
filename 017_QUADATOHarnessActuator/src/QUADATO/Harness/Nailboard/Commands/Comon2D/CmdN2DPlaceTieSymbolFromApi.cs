/*
 * Places a tie symbol through the API path, casting the point to the nailboard or cable-drawing
 * tie type that matches the drawing.
 */
using System.Runtime.Remoting;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Nailboard.Commands.Comon2D
{
  public class CmdN2DPlaceTieSymbolFromApi : CmdN2DPlaceSymbolFromApi
  {
    public CmdN2DPlaceTieSymbolFromApi(Flex2DDrawing drawing, IOccTie point, Point3 position
      , string libViewId)
      : base(drawing, point as BaseGraphOcc, position, libViewId) { }

    protected override BaseGraphOcc GetSymbolOccurrence()
    {
      if (Drawing is FlexNailboard)
      {
        // The as casts give null when the point is not the drawing's tie type; drawings of other
        // types use the base class.
        return new OccNTieSymbol(Drawing, _point as IOccNTiePoint);
      }
      else if (Drawing is FlexCableDrawing)
      {
        return new OccNTieSymbol(Drawing, _point as OccCTie);
      }
      return base.GetSymbolOccurrence();
    }
  }
}
