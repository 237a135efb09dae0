/*
 * Represents a wrap tape as a bundle protection in a cable drawing. It renders its segments as
 * hatched control path segments using the occurrence's pattern, and takes its styling from the
 * wrap tape settings of a cable-drawing display configuration. It shows read-only thickness and
 * width taken from a WrapTape library entity, with the thickness scaled by the number of layers
 * that OccWrapTape.Layers derives from the overlap ratio. The overlap length and ratio are stored
 * as serialized clones.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [Serializable]
	[SerializedClass("occcwraptape")]
	[ApiClass(ApiName = "OccCdWrapTape", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[]
	{
		nameof(OccCBundleProtection.LibraryName),
		nameof(OccCBundleProtection.Selectable),
		nameof(OccCBundleProtection.ColorMajor),
		nameof(OccCBundleProtection.AvoidApplyDisplayConfiguration),
		nameof(OccCBundleProtection.Length_VH),
		nameof(OccCBundleProtection.OutsideDiameter_VH),
		nameof(LineW_VH),
		nameof(Supplier),
		nameof(Manufacturer),
		nameof(ElClass),
		nameof(FillPattern)
	}, InheritThisAttribute = true)]
    public class OccCWrapTape : OccCBundleProtection, IUVPNOccWrapTape
    {
        public OccCWrapTape() { Initialize(); }
        public OccCWrapTape(FlexCableDrawing cableDrawing) : base(cableDrawing) { Initialize(); }

		// Stays null until assigned, so an unset or freshly loaded value reads as
		// ValueHolder.Invalid.
		[SerializedAttribute("olapl")]
		protected ValueHolder _overlapLength = null;
		[SerializedAttribute("olapr")]
		protected ValueHolder _overlapRatio = null;

		// Runs after the base constructor, so the occurrence type is always wrap tape whichever
		// constructor is used.
		private void Initialize()
        {
            _type = OCC_TYPE.cWRAPTAPE;
        }

        public override R2DCControlPathSegment GetCpathRenderable()
        {
            return new R2DcHatchedControlPathSegment(GetPattern()) { };
        }

        public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig)
        {
	        // Only a null configuration is guarded. That returns null, which makes the inherited
	        // ApplyDisplayConfiguration stop before touching colour or pattern.
	        return displayConfig?.AsCableDrawingDisplayConfiguration.WrapTape;
        }

        [Editable(Name = "pgnThickness", Description = "pgdThickness", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder WrapTypeThickness_VH
		{
			get
			{
				LibEntity le = GetLibEntity();
				if (Equals(le, null) == false && le is WrapTape)
				{
					// Example: a library thickness of 0.1 with Layers returning 2 yields 0.2. The
					// clone is set up with the scaled value, and the library's own holder is not
					// written to.
					double layers = OccWrapTape.Layers(this.OverlapRatio_VH.NumVal);
	                var vhClone = (le as WrapTape).Thickness.ValueHolder.Clone();
	                vhClone.SetUp((le as WrapTape).Thickness.ValueHolder.NumVal * layers, "");
	                return vhClone;
				}
				else
				{
					// Without a WrapTape library entity, thickness and width both read as
					// ValueHolder.Invalid.
					return ValueHolder.Invalid;
				}
			}
		}

	    [Editable(Name = "pgnWidth", Description = "pgdWidth", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder WrapTypeWidth_VH
		{
			get
			{
				LibEntity le = GetLibEntity();
				if (Equals(le, null) == false && le is WrapTape)
				{
					// Unlike the thickness, the width holder the entity exposes is returned
					// without a clone or any scaling.
					return ((WrapTape)le).Width.ValueHolder;
				}
				else
				{
					return ValueHolder.Invalid;
				}
			}
		}

		[Editable(Name = "pgnOverlapLength", Description = "pgdOverlapLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
		public ValueHolder OverlapLength_VH
		{
			get
			{
				return _overlapLength ?? ValueHolder.Invalid;
			}
			set
			{
				// A non-null value is cloned before storing, and null is stored as
				// ValueHolder.Invalid. Later changes to the caller's holder therefore do not
				// affect this occurrence.
				_overlapLength = value != null ? value.Clone() : ValueHolder.Invalid;
			}
		}

		[Editable(Name = "pgnOverlapRatio", Description = "pgdOverlapRatio", Category = "pgcGeneral", UnitClass = UNIT_CLASS.PERCENT, ReadOnly = true)]
		public ValueHolder OverlapRatio_VH
		{
			get
			{
				return _overlapRatio ?? ValueHolder.Invalid;
			}
			set
			{
				// The overlap ratio feeds the layer count used by WrapTypeThickness_VH, so
				// changing it changes the reported thickness.
				_overlapRatio = value != null ? value.Clone() : ValueHolder.Invalid;
			}
		}
    }
}
