/*
 * Base type for the argument objects passed through attribute events.
 */
namespace QUADATO.Harness.AppCore.AttributeEvents
{
	public abstract class AttributeEventArgs
	{
	}
}
