/*
 * Models a wrap tape wound around the bundles that master it. Its overlap is held twice, as a
 * length and as a percent of tape width, and setting either recomputes the other. The percent is
 * clamped to 0–99 and the length is then re-derived from it. Each change widens the parent bundles
 * by the effective thickness, which is library thickness times the layer count from Layers. Length
 * sums a helix length over the master bundles, using H and Hsq that the getter writes before
 * calling GetHelixLen.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib.Utils;
using System;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer;

[Serializable]
[ApiClass("OccWsWrapTape", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace)]
[ApiClass("OccWdWrapTape", DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram)]
[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "InBom", "P8Exportable", "Length_VH", "Supplier", "Manufacturer" })]
[SerializedClass("o3_wrap")]
public class OccWrapTape : OccSurfaceProtectionBase, IUVPDOccWrapTape, IUVPOccurrence, IUVPLibProperties
{
	// Overlap as a length, equal to width × _overlapP / 100 after any setter; null until a setter
	// runs.
	[Serialized("lapl")]
	protected ValueHolder _overlapL = null;

	// Overlap as a percent of tape width, held within 0–99 after any set.
	[Serialized("lapp")]
	protected ValueHolder _overlapP = null;

	[Editable("pgnThickness", "pgdThickness", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
	public ValueHolder Thickness_VH => Thickness.ValueHolder;

	[ApiProperty(ApiName = "Width", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Width/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
	[Editable("pgnWidth", "pgdWidth", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
	public ValueHolder Width_VH => Width.ValueHolder;

	[ApiProperty(ApiName = "OverlappingLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OverlappingLength/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Ui)]
	[Editable("pgnOverlapLength", "pgdOverlapLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
	[ForceRefresh]
	public ValueHolder OverlapL_VH
	{
		get
		{
			return _overlapL;
		}
		set
		{
			// The length setter goes through SetOverlapP, and the percent setter through
			// SetOverlapL; each derives the other value.
			SetOverlapP(value);
			SetDocumentDirty();
			ResetTreeViewName();
		}
	}

	[ApiProperty(ApiName = "OverlapRatio", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OverlapRatio/*", PropertyType = "PercentProperty", DataRequest = ApiDataReaderRequest.Ui)]
	[Editable("pgnOverlapRatio", "pgdOverlapRatio", Category = "pgcGeneral", UnitClass = UNIT_CLASS.PERCENT)]
	[ForceRefresh]
	public ValueHolder OverlapP_VH
	{
		get
		{
			return _overlapP;
		}
		set
		{
			SetOverlapL(value);
			SetDocumentDirty();
			ResetTreeViewName();
		}
	}

	// H and Hsq are scratch values written by Length and read by GetHelixLen, so GetHelixLen
	// depends on Length setting them first.
	private float Hsq;

	private float H;

	public Property Width => LibEntity.Width;

	[ApiProperty(ApiName = "Thickness", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Thickness/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
	public Property Thickness
	{
		get
		{
			// Cloning leaves the library thickness unchanged; the copy is multiplied by the layer
			// count, e.g. 0.2 at 50% overlap gives 0.4.
			Property property = LibEntity.Thickness.Clone();
			double layers = Layers(OverlapP_VH.NumVal);
			property.ValueHolder.SetUp(property.ValueHolder.NumVal * layers, "");
			return property;
		}
	}

	private WrapTape LibEntity => GetLibEntity() as WrapTape;

	public override double Length
	{
		get
		{
			float length = 0f;
			// Width minus overlap length, e.g. width 20 and overlap 5 gives H = 15.
			H = (float)(Width.ValueHolder.NumVal - OverlapL_VH.NumVal);
			Hsq = H * H;
			// Adds the helix of every master bundle, so a tape spanning several bundles gets their
			// lengths summed.
			foreach (OccBundle masterOcc in _organizer.GetMasterOccs<OccBundle, OccBundle>(this))
			{
				length += GetHelixLen(masterOcc);
			}
			return length;
		}
	}

	public OccWrapTape()
	{
		_type = OCC_TYPE.wWRAP_TAPE;
	}

	public OccWrapTape(FlexBaseOrganizer workspace)
		: this(workspace, string.Empty, 0)
	{
	}

	public OccWrapTape(FlexBaseOrganizer organizer, string libID, int libVersion)
		: base(organizer, libID, libVersion)
	{
		_type = OCC_TYPE.wWRAP_TAPE;
	}

	public override void AfterFullLoaded(bool graphicsLoaded)
	{
		base.AfterFullLoaded(graphicsLoaded);
		// Parent radii are recomputed on load only for designer documents loaded with graphics and
		// a compatibility version up to 10.12.
		if (graphicsLoaded && _organizer != null && _organizer is FlexDesigner && _organizer.CompatibilityVersion <= new System.Version(10, 12))
		{
			UpdateParentBundles();
		}
	}

	// Takes a percent despite its name; it is the path for OverlapP_VH.
	private void SetOverlapL(ValueHolder newValP)
	{
		if (_overlapP == null)
		{
			_overlapP = new ValueHolder(0.0);
		}
		if (_overlapL == null)
		{
			_overlapL = new ValueHolder(0.0);
		}
		_overlapP.NumVal = newValP.NumVal;
		if (newValP.NumVal < 0.0)
		{
			_overlapP.NumVal = 0.0;
		}
		if (newValP.NumVal > 99.0)
		{
			_overlapP.NumVal = 99.0;
		}
		// Uses the unclamped input: width 20 and 120% first gives 24, then ClampOverlapValues caps
		// the percent at 99 and resets the length to 19.8.
		double overlapLength = newValP.NumVal / 100.0 * Width.ValueHolder.NumVal;
		_overlapL.ClearData();
		_overlapL.NumVal = overlapLength;
		ClampOverlapValues();
		UpdateParentBundles();
	}

	private void SetOverlapP(ValueHolder newValL)
	{
		ValueHolder valueHolder = newValL;
		ValueHolder valueHolder2 = Width.ValueHolder;
		// The caller's holder becomes the stored field itself, so the clamps below also change the
		// object that was passed in.
		_overlapL = newValL;
		if (valueHolder.NumVal < 0.0)
		{
			_overlapL.NumVal = 0.0;
		}
		if (valueHolder.NumVal > valueHolder2.NumVal)
		{
			_overlapL.NumVal = valueHolder2.NumVal;
		}
		if (_overlapP == null)
		{
			_overlapP = new ValueHolder(0.0);
		}
		// Computed from the unclamped input: width 20 and length 30 gives 150%, which
		// ClampOverlapValues cuts to 99 with length 19.8.
		_overlapP.NumVal = valueHolder.NumVal / valueHolder2.NumVal * 100.0;
		ClampOverlapValues();
		UpdateParentBundles();
	}

	private void ClampOverlapValues()
	{
		double numVal = _overlapP.NumVal;
		_overlapP.NumVal = Math.Max(Math.Min(99.0, numVal), 0.0);
		// The length is always rebuilt from the clamped percent, so the pair agrees after any
		// setter.
		_overlapL.NumVal = Width.ValueHolder.NumVal * _overlapP.NumVal / 100.0;
	}

	public static double Layers(double overlapPercent)
	{
		// At 50%, val falls just below 0.5 and 1/(1−val) just below 2, so the ceiling gives 2
		// layers. 75% gives 4, and 0% or less clamps to 1 layer.
		double val = (overlapPercent - 9.9999997473787516E-06) / 100.0;
		val = Math.Max(Math.Min(val, 1.0), 0.0);
		return Math.Ceiling(1.0 / (1.0 - val));
	}

	private void UpdateParentBundles()
	{
		foreach (IOccBundle parentBundle in GetParentBundles())
		{
			OccBundle occBundle;
			if ((occBundle = parentBundle as OccBundle) != null)
			{
				// Built from RadiusOrig, so repeated updates replace the added thickness instead
				// of stacking it.
				occBundle.Radius = occBundle.RadiusOrig + (float)Thickness_VH.NumVal;
			}
		}
	}

	private float GetHelixLen(OccBundle b)
	{
		// ComputeFullLength / H counts the windings along the bundle, e.g. full length 150 and H
		// 15 give 10. The square root is the length of one winding, from its advance H and the
		// radius term.
		return MathUtils.Sqrt(Hsq + MathUtils.Sqr(6.2831855f * b.RadiusOrig)) * (b.ComputeFullLength() / H);
	}
}
