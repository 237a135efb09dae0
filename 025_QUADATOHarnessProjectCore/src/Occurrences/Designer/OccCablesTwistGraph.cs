using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Represents occurrence of a library WireBundle entity.
	/// </summary>
	[Serializable]
	[ApiClass("OccWsCablesTwist", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
	[ApiClass("OccWdCablesTwist", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Layout)]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { Constants.PG_COLOR })]
	[SerializedClass("o3_ctwistG")]
	public class OccCablesTwistGraph : OccCablesSubpartGraph, IOccTwist
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the OccCablesTwistGraph class.
		/// </summary>
		public OccCablesTwistGraph()
		{ }

		/// <summary>
		/// Initializes a new instance of the OccCablesTwistGraph class.
		/// </summary>
		/// <param name="organizer">The organizer used to organize this object.</param>
		public OccCablesTwistGraph(FlexBaseOrganizer organizer) : base(organizer)
		{ }

		#endregion

		private IEnumerable<BaseOccurrence> GetPathOccurences()
		{
		    if (_organizer != null)
		        return _organizer.GetSlavedOccsIs<IControlPath, BaseOccurrence>(this);
		    return Enumerable.Empty<BaseOccurrence>();
		}
		
		#region Group pgcGeneral

		/// <summary>
		/// Gets the twist factor. The twist factor specifies the section length in mm per one turn.
		/// </summary>
		[ApiProperty(ApiName = "TwistFactor", DocumentationFile = Constants.OccPropertiesDataRelativeFilePath, DocumentationPath = Constants.OccPropertiesDataPath + "TwistFactorRO" + Constants.APIMemberPath, PropertyType = Constants.PROPERTY_TYPE_DECIMAL, IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
		[Editable(Name = "pgnTwistFactor", Description = "pgdTwistFactor", Category = "pgcGeneral", UnitClass = UNIT_CLASS.COUNT)]
		public ValueHolder TwistFactor_VH
		{
			get
			{
				if (GetLibSubEntity() is CableEntTwist twist)
					return twist.TwistFactor_VH;
				
				return new ValueHolder();
			}
		}
		#endregion

		#region Redefines

		/// <summary>
		/// Gets or sets the color of wire bundle
		/// </summary>
		[Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAppearance", UnitClass = UNIT_CLASS.COUNT, ReadOnly = true)]
		public override FlexMultiColor Color
		{
			get { return base.Color; }
			set { SetColor(value); }
		}

		// Nodes without an untwisted length contribute zero strip length.
		public override float GetStripLengthAtNode(OccNode atNode) =>
			atNode?.UntwistedLength == null ? 0 : (float)atNode.UntwistedLength.NumVal;

		public override bool ShowProperty(string name)
		{
			// The latent wire action is offered only in rapid prototype mode.
			if (name == "AddRPLatentWire")
				return RapidPrototype;

			// Colour comes from settings rather than the library, so both colour entries are
			// hidden.
			if ("PG_Color_RO" == name) return false;
            if (Constants.PG_COLOR == name) return false;

            return base.ShowProperty(name);
		}

        /// <summary>
        /// Gets the twist factor. The twist factor specifies the section length in mm per one turn.
        /// </summary>
        public override float GetTwistFactor()
        {
            return (float)TwistFactor_VH.NumVal;
        }

		/// <summary>
		/// Gets length of wire bundle portion without twisting
		/// </summary>
		public override float GetUntwistedLength()
		{
			// Sum over all nodes; with no nodes the result is zero.
			var lenght = 0f;
		    foreach (var node in GetNodes())
		    {
		        // Every node must have an UntwistedLength here, unlike GetStripLengthAtNode, which
		        // accepts null.
		        lenght += (float)node.UntwistedLength.NumVal;
		    }
			return lenght;
		}

		#endregion

		#region Copy methods

		/// <summary>
		/// Creates copy of twist
		/// </summary>
		/// <returns></returns>
		public override OccControlPath CreateCopy()
		{
			return CreateCopy<OccCablesTwistGraph>();
		}

		#endregion Copy methods.

		#region Protected methods

		/// <summary>
		/// Gets the maximum of the radii of all slaves.
		/// </summary>
		/// <returns>
		/// The maximum of the radii of all slaves. If there are no slaves zero is returned.
		/// </returns>
		protected override float GetRadius()
		{
			var slaveRadius = GetSlavesRad();
			// With no slaves, half the default bundle diameter is used so the twist still has a
			// visible size.
			return slaveRadius > 0 ? slaveRadius : (float)Designer.Settings.DefaultBundleDiameter.NumVal * 0.5f;
		}

		/// <summary>
		/// Gets color defined inside library the wire is based upon
		/// </summary>
		/// <returns></returns>
		public override FlexColor GetColor()
		{
			return Designer?.Settings?.DefaultTwistColor ?? FlexColor.Black;
		}

		/// <summary>
		/// Gets the style by multicolor
		/// </summary>
		/// <returns></returns>
		protected override Style GetStyleByColor()
		{
			// Assumes the organizer is a FlexBaseDesigner; any other organizer makes the cast
			// throw.
			var context = ((FlexBaseDesigner)_organizer).LoadingContext;
			// Without stripes from the slaved wires the plain style is kept; otherwise a twisted
			// multicolour texture is built.
			List<StripeParams> stripes = StripeListMaker.GetStripes(_organizer, this);

			if (stripes.IsNullOrEmpty())
				return Style;

			return MultiColorTextureGenerator.GetTwistedTexture(context, stripes);
		}

		#endregion Protected methods.

		public override void AttachGraphics(IRenderable parent = null)
		{
			base.AttachGraphics(parent);

			// The style is refreshed after graphics attach so the twisted texture is applied to
			// the new renderables.
			UpdateStyle();
		}
	}
}
