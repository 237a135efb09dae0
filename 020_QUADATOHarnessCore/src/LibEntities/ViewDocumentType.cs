using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.MathLib.Attributes;
using System;

namespace QUADATO.Harness.Core.LibEntities
{
	[Flags]
	public enum ViewDocumentType
	{
		None = 0,
		Nailboard = 1,
		CableDrawing = 2,
		/// <summary>
		/// Left is 4|2 = 6 and Right is 8|2 = 10. Both carry the CableDrawing bit, so
		/// HasFlag(CableDrawing) is true for them too.
		/// </summary>
		CableDrawingLeft = (1 << 2) | CableDrawing,
		CableDrawingRight = (1 << 3) | CableDrawing,
		// Appended for 025's loop views (ProjectLibPool), bits of their own:
		Schematic = 1 << 4,
		WireList = 1 << 5

	}

	[Flags]
	public enum ViewType
	{
		V_2D = 0x01,    // always valid (start of the binary as all flags must be binary!)
		V_3D = 0x02,    // always valid (see above)
		None = 0x04,    // any value (see above)
		DEFAULT = 0x100 // this must start at the far end to avoid collisions with other flags!!!
	}
}
