/*
 * Interfaces for library wires: ILibWireBase holds colour, imprint, material code and core size,
 * and ILibWire adds stripe colour, diameter, insulation, bend radius, electrical values and
 * strands text. Any ILibWire implementer must also provide every base member.
 */
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core.LibEntities
{
	public interface ILibWire : ILibWireBase
	{
		FlexColor StripeColor_FC { get; set; }

		Property OutsideDiameter { get; set; }

		Property Insulation { get; set; }

		Property MaxBendRadius { get; set; }

		Property Current { get; set; }

		Property Voltage { get; set; }

		Property Resistivity { get; set; }

		string Strands_str { get; set; }
	}

	public interface ILibWireBase
	{
		FlexColor Color_FC { get; set; }

		string Imprint_str { get; set; }

		string MaterialCode_str { get; set; }

		Property CoreSize { get; set; }
	}
}
