namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
	using Common;
	using Common.Persistence;
	using Core;
	using Core.Attributes;
	using Core.Interfaces;
	using Core.LibEntities.Enums;
	using Core.Props;
	using Core.Props.Collections;
	using Core.Relations;
	using Core.Settings;
	using QUADATO.Harness.Common.Extensions;
	using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
	using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
	using QUADATO.Harness.ProjectCore.Occurrences.Designer;
	using QUADATO.Harness.ProjectCore.Organization;
	using QUADATO.Harness.ProjectCore.Tools;
	using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
	using QUADATO.Harness.Graphics;
	using QUADATO.Harness.Graphics.Operators;
	using QUADATO.Harness.Graphics.Renderables.CableDrawing;
	using QUADATO.Harness.Graphics.Renderables.Common;
	using QUADATO.Harness.MathLib;
	using QUADATO.Harness.MathLib.Extensions;
	using QUADATO.Harness.Primitives;
	using QUADATO.Harness.ProjectCore;
	using MathLib.Styling;
	using QUADATO.Harness.PlatformCore;
	using QUADATO.Harness.Graphics.Renderables.Nailboard;
	using MathLib.Utils;

	using Common.LrsSystem;
using static QUADATO.Harness.ProjectCore.Extensions;

	/// <content>
	/// Coating geometry.
	/// </content>
	public abstract partial class OccCNode
	{
		/// <summary>
		/// Geometry of the coating on its segment: the maximum drawable length and the angle to the
		/// horizontal.
		/// </summary>
		protected class GeometryInfo
		{
			public float MaxLength { get; set; }
			public float AngleToHorizontal { get; set; }
			/// <summary>
			/// Results are valid by default; a missing wire, point, segment or control path segment
			/// marks them invalid, and then callers leave the display length as it is.
			/// </summary>
			public bool IsValid { get; set; } = true;
		}
	}
}
