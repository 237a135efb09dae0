/*
 * A housing part occurrence for nailboard and cable-drawing documents. It is exposed under two API
 * names, persisted under its own serialization key, and hides a set of library properties from the
 * API, all through attributes. All behaviour is inherited from OccNPart.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
	[ApiClass(ApiName = "OccNbHousing", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
	[ApiClass(ApiName = "OccCdHousing", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
	[SerializedClass("o2_parthouse")]
	[ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
	{
		"LibraryName",
		"Supplier",
		"Manufacturer",
		"ERPNumber",
		"ManufacturingColor",
		"LeadTime",
		"Temperature",
		"MinimumOrderQuantity",
		"CostPerItem",
		"CostPerUnit",
		"WeightPerItem",
		"WeightPerUnit",
		"Selectable",
		"Width_VH",
		"Color",
		"Rotation_VH",
		"Scale_VH",
		"AvoidApplyDisplayConfiguration",
		"Translation_VH"
	})]
	[Serializable]
	public class OccNHousing : OccNPart
	{
		public OccNHousing()
		{
		}
		public OccNHousing(Flex2DDrawing drawing, Housing libEnity) : base(drawing, libEnity)
		{
			// Runs after the base constructor has set the generic part type, so the housing type
			// set here is the one that stays.
			this._type = OCC_TYPE.nPART_HOUSING;
		}
	}
}
