/*
 * Defines the fuse occurrence of a cable drawing. It tags itself with the fuse type, takes its
 * display settings from the configuration's fuse entry and draws itself with a fuse renderable. It
 * also exposes rated current and response time, read from its library Fuse entity. Both values are
 * read-only and null when no Fuse entity is linked.
 */
using System.ComponentModel;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
	/// <summary>
	/// Represents a Fuse occurrence.
	/// </summary>
	[SerializedClass("occcfuse")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project, ApiName = "OccCdFuse"), ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
	{
		"RefDes",
		"ShowDrawing",
		"ShowSymbol",
		"PinCount",
		"CavitySize",
		"SpliceSize_VH",
		"AvoidApplyDisplayConfiguration",
		"Supplier",
		"Manufacturer",
		"WeightPerItem",
		"CostPerItem",
		"Temperature",
		"MinimumOrderQuantity",
		"ManufacturingColor",
		"LeadTime",
		"Selectable",
		"LibraryName",
        "ERPNumber"
	})]
	public class OccCFuse : OccCSpecialComponentBase, IUVPFuse
	{
		#region Ctor(s)
		// Both constructors run Initialize, so the occurrence type is set either way.
		public OccCFuse()
		{
			Initialize();
		}

		public OccCFuse(FlexCableDrawing cableDrawing) : base(cableDrawing)
		{
			Initialize();
		}
		#endregion

		#region Private members		
		private void Initialize()
		{
			_type = OCC_TYPE.cFUSE;
		}
		#endregion

		protected override DecorablePathControlPointSettingItem ExtractDisplayConfigItem(
			CableDrawingDisplayConfiguration displayConfiguration) =>
			displayConfiguration?.Fuse;

		public override bool ShowProperty(string propertyName)
		{
			// The two fuse-specific names are always shown; the base class decides every other
			// name.
			switch (propertyName)
			{
				case ("MaxCurrent"):
					return true;
				case ("TimeToRespond"):
					return true;
				default:
					return base.ShowProperty(propertyName);
			}
		}

		#region Properties
		/// <summary>
		/// Gets the rated current. 
		/// </summary>
		[ApiProperty(ApiName = "RatedCurrent", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RatedCurrent/*", PropertyType = "CurrentProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable("pgnRatedCurrent", "pgdRatedCurrent", "pgcGeneral", UNIT_CLASS.CURRENT)]
		public ValueHolder RatedCurrent => FuseEntity?.RatedCurrent?.ValueHolder;

		/// <summary>
		/// Gets the time to respond value. 
		/// </summary>
		[ApiProperty(ApiName = "TimeToRespond", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/TimeToRespond/*", PropertyType = "TimeProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.ReadOnly)]
		[Editable("pgnResponseTime", "pgdResponseTime", "pgcGeneral", UNIT_CLASS.TIME)]
		public ValueHolder TimeToRespond => FuseEntity?.TimeToRespond?.ValueHolder;
		#endregion
		public override SpecialComponentTypeOcc SpecialComponentType => SpecialComponentTypeOcc.Fuse;

		// Null when the library entity is missing or is not a Fuse, which makes both value
		// properties null.
		protected Fuse FuseEntity => GetLibEntity() as Fuse;

		protected override bool IsSizeSet => true;

		protected override R2DCBaseLinePoint CreateDrawingRenderable() => new R2DCFuse();

		protected override float RecalculateSizeFromRenderable(float size)
		{
			// A non-positive size is replaced by twice the top rendered obesity; for example, 0
			// with an obesity of 1.5 gives 3. Positive sizes pass through unchanged.
			if (size <= 0f)
			{
				size = 2f * GetTopRenderedObesity();
			}

			return size;
		}
	}
}
