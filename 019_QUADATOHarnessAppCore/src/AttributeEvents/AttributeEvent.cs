/*
 * Delegate type for handlers that take one AttributeEventArgs and return nothing.
 */
namespace QUADATO.Harness.AppCore.AttributeEvents
{
	public delegate void AttributeEvent(AttributeEventArgs e);
}
