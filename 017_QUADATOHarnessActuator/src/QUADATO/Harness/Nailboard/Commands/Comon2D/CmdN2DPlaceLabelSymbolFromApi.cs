/*
 * Places a label symbol through the API path, casting the label point to the nailboard or
 * cable-drawing label type that matches the drawing.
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
  public class CmdN2DPlaceLabelSymbolFromApi : CmdN2DPlaceSymbolFromApi
  {
    public CmdN2DPlaceLabelSymbolFromApi(Flex2DDrawing drawing, IOccLabel point, Point3 position
      , string libViewId)
      : base(drawing, point as BaseGraphOcc, position, libViewId) { }

    protected override BaseGraphOcc GetSymbolOccurrence()
    {
      if (Drawing is FlexNailboard)
      {
        // The as casts pass null to OccNLabelSymbol when the point is not the drawing's label
        // type; drawings of other types fall back to the base class.
        return new OccNLabelSymbol(Drawing, _point as IOccNLabelPoint);
      }
      else if (Drawing is FlexCableDrawing)
      {
        return new OccNLabelSymbol(Drawing, _point as OccCLabel);
      }
      return base.GetSymbolOccurrence();
    }
  }
}
