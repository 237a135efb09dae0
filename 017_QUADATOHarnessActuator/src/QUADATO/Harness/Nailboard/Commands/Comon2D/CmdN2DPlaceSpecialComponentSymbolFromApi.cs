/*
 * Places the symbol of a special component (splice, resistor, capacitor, fuse or light) through
 * the API path, choosing the symbol class from the component's type. Nailboard components are
 * checked before cable-drawing ones, and anything unmatched falls back to the base class.
 */
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;


namespace QUADATO.Harness.Nailboard.Commands.Comon2D
{
  public class CmdN2DPlaceSpecialComponentSymbolFromApi : CmdN2DPlaceSymbolFromApi
  {
    public CmdN2DPlaceSpecialComponentSymbolFromApi(Flex2DDrawing drawing, IOccSpecialComponent point, Point3 position
      , string libViewId)
      : base(drawing, point as BaseGraphOcc, position, libViewId) { }

    protected override BaseGraphOcc GetSymbolOccurrence()
    {
      // For nailboard components, the same base object is passed to every symbol constructor; a
      // type outside the five cases calls Break and continues to the checks below.
      if (_point != null && _point is OccNSpecialComponentBase)
      {
        var childSym = _point as OccNSpecialComponentBase;
        switch ((_point as OccNSpecialComponentBase).SpecialComponentType)
        {
          case SpecialComponentTypeOcc.Splice://接头
            return new OccNSpliceSymbol(Drawing, childSym);
          case SpecialComponentTypeOcc.Resistor://电阻
            return new OccNResistorSymbol(Drawing, childSym);
          case SpecialComponentTypeOcc.Capacitor://电容
            return new OccNCapacitorSymbol(Drawing, childSym);
          case SpecialComponentTypeOcc.Fuse://保险丝
            return new OccNFuseSymbol(Drawing, childSym);
          case SpecialComponentTypeOcc.Light://灯
            return new OccNLightSymbol(Drawing, childSym);
        }
        Break();
      }

      if (_point != null && _point is OccCSpecialComponentBase)
      {
        // Cable-drawing components are cast directly to the concrete class for their type, so a
        // component whose class disagrees with its declared type throws InvalidCastException.
        switch ((_point as OccCSpecialComponentBase).SpecialComponentType)
        {
          case SpecialComponentTypeOcc.Splice://接头
            return new OccNSpliceSymbol(Drawing, (OccCSplicePoint)_point);
          case SpecialComponentTypeOcc.Resistor://电阻
            return new OccNResistorSymbol(Drawing, (OccCResistor)_point);
          case SpecialComponentTypeOcc.Capacitor://电容
            return new OccNCapacitorSymbol(Drawing, (OccCCapacitor)_point);
          case SpecialComponentTypeOcc.Fuse://保险丝
            return new OccNFuseSymbol(Drawing, (OccCFuse)_point);
          case SpecialComponentTypeOcc.Light://灯
            return new OccNLightSymbol(Drawing, (OccCLight)_point);
        }
        Break();
      }

      // Reached for a null point, for other point types, and for unmatched component types.
      return base.GetSymbolOccurrence();
    }
  }
}
