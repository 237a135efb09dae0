/*
 * Gives implementers a readable and replaceable AttributeEventSender property.
 */
namespace QUADATO.Harness.AppCore.AttributeEvents
{
	public interface IAttributeEventSender
	{
		AttributeEventSender AttributeEventSender
		{
			get;
			set;
		}
	}
}
