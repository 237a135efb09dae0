/*
 * Bundle occurrence contract with a read-only length and outside diameter, both LENGTH-valued
 * ValueHolders. It extends IUVPNBOccurrence and IUVPOccurrence directly rather than
 * IUVPNBLibOccurrence, and IUVPNOccTwist builds on it.
 */
namespace QUADATO.Harness.ProjectCore
{
    using System;
	using Core.Serialization;
	using Common;
	using Common.Persistence;
	using Common.Uvp;
	using Core.Props;
	using Core.Props.Collections;

	[UvpClassAttribute("IUVPNOccBundle", "OccNBundle", "OccNBundle", "Studio", UVPEnvironment.All)]
	public interface IUVPNOccBundle : IUVPNBOccurrence, IUVPOccurrence{
		[UvpPropertyAttribute("Length_VH", "pgnLength", "pgdLength", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder Length_VH { get; }

		[UvpPropertyAttribute("OutsideDiameter_VH", "pgnOutsideDiameter", "pgdOutsideDiameter", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder OutsideDiameter_VH { get; }

	}
}
