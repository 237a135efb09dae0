/*
 * Special component kinds; NotSet is 0, then Splice 1 through Capacitor 5 implicitly.
 */
using QUADATO.Harness.MathLib.Attributes;

namespace QUADATO.Harness.Core.LibEntities.Enums
{
	public enum SpecialComponentType
	{
		[EnumDisplay(false)]
		NotSet = 0,

		Splice = 1,
		Fuse,
		Light,
		Resistor,
		Capacitor
	}
}
