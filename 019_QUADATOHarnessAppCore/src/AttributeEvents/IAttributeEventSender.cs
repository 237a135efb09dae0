/*
 * Marks objects that can carry an attribute event sender.
 */
namespace QUADATO.Harness.AppCore.AttributeEvents
{
	public interface IAttributeEventSender
	{
		AttributeEventSender AttributeEventSender { get; set; }
	}
}
