/*
 * A cable-drawing control point that marks a coating. It sets black color, a display length of
 * 0.02 and a width of 0.002 in the default length unit, and flags itself as an end point. It also
 * decides which properties the UI shows and which library properties it rules on. For drawing, it
 * builds one root renderable at its translation, and it exposes its single attached segment and
 * its connected node.
 */
using QUADATO.Harness.Core.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using System.Linq;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
	/// <summary>
	/// OccCoatingPoint for CableDrawing
	/// </summary>
	[SerializedClassAttribute("occccoatingpoint")]
	[ApiClassAttribute(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project | ApiAttribute.DocumentSelectionFlags.Library, ApiName = "OccCdCoatingPoint")]
	[ApiIgnorePropertiesAttribute(IgnoredPropertiesHpdNames = new[] {"AvoidApplyDisplayConfiguration", "Selectable", "Size_VH" })]
	public class OccCCoatingPoint : OccCControlPoint
	{
		/// <summary>
		/// The display length
		/// </summary>
		[SerializedAttribute("displen")]
		protected ValueHolder _displayLength;		

		/// <summary>
		/// The display width
		/// </summary>
		[SerializedAttribute("dispwidth")]
		protected ValueHolder _displayWidth;
			

		/// <summary>
		/// Designated public constructor
		/// </summary>
		public OccCCoatingPoint()
		{
			// Both constructors end in Initialize, so every instance gets the same defaults
			// whether or not an organizer is given.
			Initialize();
		}

		/// <summary>
		/// Public constructor
		/// </summary>
		/// <param name="organizer">Organizer</param>
		public OccCCoatingPoint(FlexCableDrawing organizer)
				: base(organizer)
		{
			Initialize();
		}

		/// <summary>
		/// Initialize method
		/// </summary>
		private void Initialize()
		{
			Color = FlexColor.Black;
			// The unit is read from the settings when the object is built, so the 0.02 value is
			// tied to whatever default length unit is active at that moment.
			_displayLength = new ValueHolder(0.02f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			_displayWidth = new ValueHolder(0.002f, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH));
			_isEndPoint = true;
		}

		// The first matching name decides the result. Any name not listed here falls through to
		// the base class rule.
		public override bool ShowProperty(string propertyName)
		{
			if (propertyName == "Selectable") return true;
			if (propertyName == "DisplayLength_UI") return true;
			if (propertyName == "DisplayWidth_UI") return true;
			if (propertyName == "CoatingLength") return true;
			if (propertyName == "CoatingWidth") return true;
			if (propertyName == "CoatingColor") return true;
			if (propertyName == "CoatingMaterial") return true;
			if (propertyName == "StripLength") return true;
			if (propertyName == "Color") return true;
			if (propertyName == "Size_VH") return false;
			if (propertyName == "LineW_VH") return false;
			if (propertyName == "LinePattern") return false;
			if (propertyName == "ERPNumber") return false;
			if (propertyName == "LibraryName") return false;
			if (propertyName == "LibraryVariant") return false;
			return base.ShowProperty(propertyName);
		}


		/// <summary>
		/// IsMyLibraryProperty method
		/// </summary>
		/// <param name="propertyName">The property name</param>
		/// <returns>True if change to the given property is decided elsewhere.</returns>
		protected override bool? IsMyLibraryProperty(string propertyName)
		{
			// Returns false for the listed names and null for every other name, which leaves those
			// names undecided by this class.
			if (propertyName == "Supplier") return false;
			if (propertyName == "Manufacturer") return false;
            if (propertyName == "WeightPerUnit") return false;
            if (propertyName == "CostPerUnit") return false;
            // Per-item weight and cost get false only when the point is countable. Otherwise the
            // check falls through, and they end with null.
            if (propertyName == "WeightPerItem" && Countable) return false;
            if (propertyName == "CostPerItem" && Countable) return false;
            if (propertyName == "ConstraintsRelations") return false;
            if (propertyName == "Temperature") return false;
            if (propertyName == "MinimumOrderQuantity") return false;
            if (propertyName == "LeadTime") return false;
            if (propertyName == "ManufacturingColor") return false;

            return null;
		}




		/// <summary>
		/// Creates the renderables.
		/// </summary>
		/// <param name="parent">The parent.</param>
		/// <param name="zorderMan">The zorder man.</param>
		/// <returns>IRenderable.</returns>
		public override IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan)
		{
			// The root is registered and placed under the parent before it is moved by the point's
			// translation. Graphics are then attached with a null argument, and the layer is taken
			// from the z-order manager.
			R2DRootStatic root = new R2DRootStatic();
			root.Register();
			AddRenderable(root, parent);
			root.TranslateBy(Translation);
			AttachGraphics(null);
			AssignLayer(zorderMan);
			return root;
		}
		/// <summary>
		/// Gets the segment.
		/// </summary>
		/// <value>The segment.</value>
		public OccCSegment Segment
		{
			get
			{
				// SingleOrDefault gives null when there is no segment and throws
				// InvalidOperationException when there is more than one, so a coating point may
				// have at most one segment.
				return Segments.SingleOrDefault();
			}
		}

		/// <summary>
		/// Returns connect node
		/// </summary>
		public OccCNode Node
		{
			get
			{
				return CableDrawingUtilities.CoatingPointGetNode(this);
			}
		}
	}
}
