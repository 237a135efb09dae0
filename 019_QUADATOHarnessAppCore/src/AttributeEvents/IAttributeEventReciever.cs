/*
 * Lets an object receive attribute events through one OnAttributeEvent callback.
 */
namespace QUADATO.Harness.AppCore.AttributeEvents
{
	public interface IAttributeEventReciever
	{
		void OnAttributeEvent(AttributeEventArgs e);
	}
}
