using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard.SettingItems;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Properties;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Drawing;
using Designer = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.MathLib.Styling;
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	/// <summary>
	/// Class containing OccNLoom Occurrence
	/// </summary>
	[SerializedClass("o2_loom")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard,
		ApiName = "OccNbLoom"
	)]
	[ApiIgnoreProperties(InheritThisAttribute = true, IgnoredPropertiesHpdNames = new string[] { nameof(LibraryName), nameof(Selectable), nameof(Color), nameof(AvoidApplyDisplayConfiguration), nameof(Length_VH), nameof(OutsideDiameter_VH), nameof(Width_VH), nameof(Supplier), nameof(Manufacturer), nameof(ElClassUI), nameof(FillPattern) })]
	public class OccNLoom : OccNBundleProtection, IUVPNOccLoom
	{
		#region Editable UI properties
		// Read only and taken from the loom library entry; the setter ignores input so the grid
		// can bind the property.
		[Editable("pgnThickness", "pgdThickness", "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder Thickness_UI
		{
			get
			{
				var lib = GetLibEntity() as Loom;
				// Invalid is returned when the library entity is missing or not a Loom.
				return lib?.Thickness.ValueHolder ?? ValueHolder.Invalid;
			}
			set { }
		}

		[Editable("pgnMaxDiameter", "pgdMaxDiameter", "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder MaxDiameter_UI
		{
			get
			{
				var lib = GetLibEntity() as Loom;
				// Invalid is returned when the library entity is missing or not a Loom.
				return lib?.MaxDiameter.ValueHolder ?? ValueHolder.Invalid;
			}
			set { }
		}
		#endregion

		#region Occurrence
		/// <summary>
		/// Construct an empty OccNLoom occurrence in a Nailboard ONLY used for autocreation. This should not be called by users
		/// </summary>
		public OccNLoom()
		{
		}

		/// <summary>
		/// Construct an OccNLoom occurrence in a Nailboard
		/// </summary>
		/// <param name="nailboard">Nailboard which contains the drawing</param>
		/// <param name="occLoom">Loom occurrence in the Harness</param>
		/// <param name="occBundle">Occurrence in the Harness. Length information</param>
		/// <param name="inputs">The drawing inputs with the colors and settings to draw</param>
		public OccNLoom(FlexNailboard nailboard, OccLoom occLoom, OccBundle occBundle, Flex2DDrawingInputs inputs) : base(nailboard, occLoom, occBundle, inputs)
		{
			// Set after the base constructor, so it replaces whatever type the base assigned.
			_type = OCC_TYPE.nBUNDLE_LOOM;
		}
		protected override ChannelSettings GetBundleSettings(DisplayConfiguration style)
		{
			// Looms use the loom channel settings of the nailboard display configuration.
			return style.AsNailboardDisplayConfiguration.Loom;
		}
		#endregion
	}
}
