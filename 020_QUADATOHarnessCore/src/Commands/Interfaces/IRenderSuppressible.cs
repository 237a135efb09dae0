/*
 * A single read-write AllowRender flag, independent of ICommand, that any type can implement.
 */
namespace QUADATO.Harness.Core.Commands.Interfaces
{
	public interface IRenderSuppressible
	{
        bool AllowRender { get;set; }
	}
}
