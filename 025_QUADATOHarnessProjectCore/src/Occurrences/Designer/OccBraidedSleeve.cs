/*
 * Models a braided sleeve placed in a harness design. Diameter range, density and crossing are
 * read straight from its library entity, and the sleeve keeps only a length correction percentage
 * of its own. That percentage starts as a copy of the library value and can then be edited within
 * 0–100. GetLengthCorrection turns it into extra length using the fill ratio of the first bundle
 * that masters this sleeve. It returns nothing while that fill ratio does not exceed a threshold
 * taken from the diameter range.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Primitives;
using System.Linq;
using System.Runtime.CompilerServices;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer;

[ApiClass("OccWsBraidedSleeve", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace)]
[ApiClass("OccWdBraidedSleeve", DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram)]
[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "InBom", "P8Exportable", "Length_VH", "Supplier", "Manufacturer" })]
[SerializedClass("o3_brsleeve")]
public class OccBraidedSleeve : OccSurfaceProtectionBase, IUVPDOccBraidedSleeve, IUVPOccurrence, IUVPLibProperties
{
	// Stays null until LengthCorrection is first read or set; once filled it is serialized with
	// the occurrence and is used instead of the library value.
	[Serialized("_lc")]
	private ValueHolder _lengthCorrection = null;

	[ApiProperty(ApiName = "DiameterRange", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/DiameterRange/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
	[Editable("pgnDiameterInterval", "pgdDiameterInterval", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
	public ValueHolder DiameterInterval => GetLibEntityBraidedSleeve().Diameter.ValueHolder;

	[ApiProperty(ApiName = "KnittedDensity", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/KnittedDensity/*", PropertyType = "PercentProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
	[Editable("pgnDensity", "pgdDensity", Category = "pgcGeneral", UnitClass = UNIT_CLASS.PERCENT)]
	public ValueHolder Density => GetLibEntityBraidedSleeve().Density.ValueHolder;

	[ApiProperty(ApiName = "BraidCrossing", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/BraidCrossing/*", PropertyType = "DecimalProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
	[Editable("pgnCrossing", "pgdCrossing", Category = "pgcGeneral", UnitClass = UNIT_CLASS.RATIO)]
	public ValueHolder Crossing => GetLibEntityBraidedSleeve().Crossing.ValueHolder;

	[ApiProperty(ApiName = "LengthCorrection", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/LengthCorrection/*", PropertyType = "PercentProperty", DataRequest = ApiDataReaderRequest.Ui)]
	[Editable("pgnLengthCorrection", "pgdLengthCorrection", Category = "pgcGeneral", UnitClass = UNIT_CLASS.PERCENT)]
	[ForceRefresh]
	public ValueHolder LengthCorrection
	{
		get
		{
			// On first read the library value is cloned into the field, so later reads return this
			// stored holder rather than the library's.
			if (_lengthCorrection == null)
			{
				_lengthCorrection = GetLibEntityBraidedSleeve().LengthCorrection.ValueHolder.Clone();
			}
			return _lengthCorrection;
		}
		set
		{
			// Values outside 0–100 are dropped silently, and the field, dirty flag and tree name
			// stay as they were.
			if (value.NumVal >= 0.0 && value.NumVal <= 100.0)
			{
				_lengthCorrection = value;
				SetDocumentDirty();
				ResetTreeViewName();
			}
		}
	}

	public OccBraidedSleeve()
	{
		_type = OCC_TYPE.wBRAIDED_SLEEWE;
	}

	public OccBraidedSleeve(FlexBaseOrganizer workspace)
		: this(workspace, string.Empty, 0)
	{
	}

	public OccBraidedSleeve(FlexBaseOrganizer organizer, string libID, int libVersion)
		: base(organizer, libID, libVersion)
	{
		_type = OCC_TYPE.wBRAIDED_SLEEWE;
	}

	public double GetLengthCorrection()
	{
		// Only the first master bundle counts; with no bundle the result is 0.
		OccBundle occBundle = _organizer.GetMasterOccsIs<IOccBundle, OccBundle>(this).FirstOrDefault();
		// Worked case: a range value of 10 with a lower bound of 4 gives a threshold of 40. A fill
		// ratio of 60 passes it, while 40 or less returns 0.
		double threshold = DiameterInterval.NumVal_Lower * 100.0 / DiameterInterval.NumVal;
		if (occBundle != null && occBundle.FillRatio.NumVal > threshold)
		{
			// Continuing the example with LengthCorrection 10 and Length 1000: 1000 × 0.6 × 0.1 =
			// 60.
			return (double)base.Length * (occBundle.FillRatio.NumVal / 100.0 * LengthCorrection.NumVal / 100.0);
		}
		return 0.0;
	}

	// The as cast yields null when the library entity is not a BraidedSleeve, and every property
	// reading through it then throws.
	private BraidedSleeve GetLibEntityBraidedSleeve()
	{
		return GetLibEntity() as BraidedSleeve;
	}
}
