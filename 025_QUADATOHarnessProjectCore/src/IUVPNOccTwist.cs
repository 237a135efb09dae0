/*
 * Twist contract that inherits the bundle's length and outside diameter and adds a read-only twist
 * factor in the LENGTH unit class.
 */
namespace QUADATO.Harness.ProjectCore
{
	using System;
	using Common;
	using Common.Persistence;
	using Common.Uvp;
	using Core.Props;
	using Core.Props.Collections;


	[UvpClassAttribute("IUVPNOccTwist", "OccNTwist", "OccNTwist", "Studio", UVPEnvironment.All)]
	public interface IUVPNOccTwist : IUVPNOccBundle {
		[UvpPropertyAttribute("TwistFactor_VH", "pgnTwistFactor", "pgdTwistFactor", Environment = UVPEnvironment.All, LrsNamespace = "PropGrid", UnitClass = UNIT_CLASS.LENGTH)]
		ValueHolder TwistFactor_VH { get; }

	}
}
