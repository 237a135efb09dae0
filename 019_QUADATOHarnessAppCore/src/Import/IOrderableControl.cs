/*
 * Gives a control an integer Order that can be read and set.
 */
namespace QUADATO.Harness.AppCore.Import
{
	public interface IOrderableControl
	{
		int Order
		{
			get;
			set;
		}
	}
}
