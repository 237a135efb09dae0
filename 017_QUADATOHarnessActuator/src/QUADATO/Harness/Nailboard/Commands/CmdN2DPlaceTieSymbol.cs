/*
 * Places a tie symbol on a tie control point in a nailboard or cable drawing. It supplies the base
 * placement command with a fixed resource key, a tie-point operator, and a symbol occurrence built
 * from whichever parent point the base class has recorded.
 */
using QUADATO.Harness.Actuator.Operators;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Common2D;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;


namespace QUADATO.Harness.Nailboard.Commands
{
  public class CmdN2DPlaceTieSymbol : CmdN2DPlaceCPSymbolBase
  {
    public CmdN2DPlaceTieSymbol( Flex2DDrawing drawing, IRenderable parentNode )
      : base( drawing, parentNode ) { }

    /// <summary>Override: 扎带符号的LrsKey。</summary>
    protected override string LrsKeyBase
    {
      // A constant key handed to the base class, identical for every instance.
      get { return "csdPlaceSymbolToTie"; }
    }

    /// <summary>Override: 放置指令的操作器。</summary>
    protected override OpN2DPlaceToControlPoint GetOperator()
    {
      // A new operator restricted to tie points is created on each call and returned as the base
      // OpN2DPlaceToControlPoint type.
      return new OpN2DPlaceToTiePoint( Drawing, _parentNode );
    }


    /// <summary>放置的扎带符号的Occurrence对象。</summary>
    protected override OccBaseNailWorkSymbol GetSymbolOccurrence()
    {
      // The nailboard parent point takes precedence over the cable-drawing one; if neither is set,
      // null is returned.
      if( _occParentPt != null )
      {
        // The as cast yields null if the nailboard parent point is not an IOccNTiePoint, and
        // OccCTie is handled the same way below.
        return new OccNTieSymbol( Drawing, _occParentPt as IOccNTiePoint );
      }
      if( _occCParentPt != null )
      {
        return new OccNTieSymbol( Drawing, _occCParentPt as OccCTie );
      }
      return null;
    }

    public override object Clone()
    {
      // The clone is parented to the current view's scene, not to the original parent node.
      return new CmdN2DPlaceTieSymbol( Drawing, Drawing.CurrentView.Scene );
    }
  }
}
