/*
 * Declares a Unit subtype that adds no members, so its instances behave as Unit.
 */
namespace QUADATO.Harness.Core.Props
{
	public class ConvertUnit : Unit
	{
	}
}
