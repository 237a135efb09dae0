/*
 * Attaches a wire path to a single bundle. The bundle is wrapped in a one-element array for the
 * shared base. A polycylinder supplied by the caller stands in for the one the base would
 * otherwise read from the path.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
  [Obsolete("Unsafe result with Splice - use CmdD3DAddToBundlePreservePathFullDynamic instead")]
  public class CmdD3DAddWireToBundleMan : DynamicAddWireToMBundleBase
  {
    public CmdD3DAddWireToBundleMan(FlexBaseOrganizer org, R3DPolycylinderBendChecking wireRnd, OccControlPath wireOcc, IOccBundle bundle,
                    IEnumerable<OccOrientedControlPoint> points)
      : base(org, wireOcc, new IOccBundle[] { bundle }, points)
    {
      // This becomes the original polycylinder: GetWireRND returns it, so PrepareWireToAdd records
      // it in _wire1rnd and removes it from the path.
      _wire1rnd = wireRnd;
    }

    /// <summary>
    /// While the command is applied, the replaced originals are disposed; after an undo, the
    /// created segments are disposed instead.
    /// </summary>
    protected override bool DisposeOrig => !_unDone;

    protected override R3DPolycylinderBendChecking GetWireRND()
    {
      return _wire1rnd;
    }
  }
}
