/*
 * Argument type that can produce values for the sending control.
 */
using System.Windows.Forms;
namespace QUADATO.Harness.AppCore.AttributeEvents
{
	public abstract class SetValueEventArgs : AttributeEventArgs
	{
		public abstract object[] GetData(Control sender);
	}
}
