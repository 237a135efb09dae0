/*
 * Uses the same plane segment inclusion as its base, but its visibility turns on edges as well as
 * faces.
 */
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class PlaneEdgeHandler : PlaneHandler
	{
		public override string Visibility => HoopsParamComposer.Compose("faces=on", "edges=on");
    }
}
