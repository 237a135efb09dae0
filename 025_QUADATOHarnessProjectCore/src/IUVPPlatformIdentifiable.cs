/*
 * Declares two settable string identifiers, FullDt and DisplayedDt, registered for the Common
 * environment. IUVPNBWireBaseWithProperty inherits them.
 */
namespace QUADATO.Harness.ProjectCore
{
	using System;
	using Common.Persistence;
	using Common.Uvp;
	using Core.Props.Collections;

	[UvpClassAttribute(nameof(IUVPPlatformIdentifiable), "IUVPPlatformIdentifiable", "IUVPPlatformIdentifiable", "Studio", UVPEnvironment.Common)]
	public interface IUVPPlatformIdentifiable{
		[UvpPropertyAttribute("FullDt", "pgnDT", "pgdDT", Environment = UVPEnvironment.Common, LrsNamespace = "PropGrid")]
		string FullDt { get; set; }

		[UvpPropertyAttribute("DisplayedDt", "pgnDisplayedDT", "pgdDisplayedDT", Environment = UVPEnvironment.Common, LrsNamespace = "PropGrid")]
		string DisplayedDt { get; set; }
	}
}
