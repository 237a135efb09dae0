/*
 * Resistor contract combining the splice, connector base and function-text contracts, adding
 * read-only resistance and power dissipation in RESISTANCE and POWER units. It is registered as
 * "IUVPNBResistor", not under its type name.
 */
namespace QUADATO.Harness.ProjectCore
{
	using Core.Serialization;
	using Common;
	using Common.Persistence;
	using Common.Uvp;
	using Core.Props;
	using Core.Props.Collections;
	using Core.MultiLanguage;

	[UvpClassAttribute("IUVPNBResistor", "OCC_TYPE.cRESISTOR", "OCC_TYPE.cRESISTOR", "Studio", UVPEnvironment.All)]
	public interface IUVPResistor : IUVPNBSplice, IUVPNBConnectorBase, IUVPPlatformFunctionProperties
	{
		[UvpPropertyAttribute("Resistance", "pgnResistance", "pgdResistance", "PropGrid", UNIT_CLASS.RESISTANCE)]
		ValueHolder Resistance { get; }

		[UvpPropertyAttribute("PowerDissipation", "pgnPowerDissipation", "pgdPowerDissipation", "PropGrid", UNIT_CLASS.POWER)]
		ValueHolder PowerDissipation { get; }

	}

}
