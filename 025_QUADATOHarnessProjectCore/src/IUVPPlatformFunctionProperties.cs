/*
 * Adds one read-only multi-language FunctionText property, registered for the Common environment
 * only; IUVPResistor includes it.
 */
namespace QUADATO.Harness.ProjectCore
{
	using System;
	using Common.Persistence;
	using Common.Uvp;
	using Core.MultiLanguage;
	using Core.Props;
	using Core.Props.Collections;

	[UvpClassAttribute(nameof(IUVPPlatformFunctionProperties), "IUVPPlatformFunctionProperties", "IUVPPlatformFunctionProperties", "Studio", UVPEnvironment.Common)]
	public interface IUVPPlatformFunctionProperties {
		[UvpPropertyAttribute("FunctionText", "pgnFunctionText", "pgdFunctionText", Environment = UVPEnvironment.Common, LrsNamespace = "PropGrid")]
		MultiLangString FunctionText { get; }
	}
}
