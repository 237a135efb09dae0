/*
 * Defines a cable-drawing operator that takes all of its behaviour from OpN2DChangeHarness,
 * passing its FlexCableDrawing to that base constructor; the only thing it changes is the name
 * that GetName reports.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Operators.Lib2D;
using QUADATO.Harness.Actuator.Operators.Nailboard;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.Actuator.Operators.CableDrawing {
  public class OpC2DChangeCableUnit : OpN2DChangeHarness {
    public OpC2DChangeCableUnit(FlexCableDrawing drawing) : base(drawing) { }

    public override string GetName() {
      return "OpC2DChangeCableUnit";
    }
  }
}
