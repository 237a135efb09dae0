/*
 * Exposes an icon index for accessories shown on 2D drawings.
 */
namespace QUADATO.Harness.ProjectCore
{
	public interface IDrawing2DAccessory
	{
		int IconIndex { get; }
	}
}
