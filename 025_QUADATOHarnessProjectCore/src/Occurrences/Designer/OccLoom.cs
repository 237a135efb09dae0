/*
 * Represents a loom placed in the design as a thin view over its Loom library entity. Thickness
 * and maximum diameter are read from the library on every access, and the class adds no stored
 * state beyond what the base class keeps. The _VH properties hand the underlying value holders to
 * the property grid and API.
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
using System;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer;

[Serializable]
[ApiClass("OccWsLoom", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace)]
[ApiClass("OccWdLoom", DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram)]
[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "InBom", "P8Exportable", "Length_VH", "Supplier", "Manufacturer" })]
[SerializedClass("o3_loom")]
public class OccLoom : OccSurfaceProtectionBase, IUVPDOccLoom, IUVPOccurrence, IUVPLibProperties
{
	[Editable("pgnMaxDiameter", "pgdMaxDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
	public ValueHolder OutsideDiameter_VH => MaxDiameter.ValueHolder;

	[ApiProperty(ApiName = "Thickness", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Thickness/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
	[Editable("pgnThickness", "pgdThickness", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)]
	public ValueHolder Thickness_VH => Thickness.ValueHolder;

	// Not cached: each access fetches the library entity again. If that entity is not a Loom,
	// LibEntity is null and this throws.
	public Property Thickness => LibEntity.Thickness;

	[ApiProperty(ApiName = "MaximalDiameter", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaximalDiameter/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Ui)]
	public Property MaxDiameter => LibEntity.MaxDiameter;

	// The as cast gives null rather than an exception for a library entity of another type.
	private Loom LibEntity => GetLibEntity() as Loom;

	// Sets only the occurrence type; organizer and library link keep the base defaults.
	public OccLoom()
	{
		_type = OCC_TYPE.wLOOM;
	}

	// Chains with an empty library ID and version 0.
	public OccLoom(FlexBaseOrganizer workspace)
		: this(workspace, string.Empty, 0)
	{
	}

	public OccLoom(FlexBaseOrganizer organizer, string libID, int libVersion)
		: base(organizer, libID, libVersion)
	{
		_type = OCC_TYPE.wLOOM;
	}
}
