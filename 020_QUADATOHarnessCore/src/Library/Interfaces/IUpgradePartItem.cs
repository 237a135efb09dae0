/*
 * An upgrade item that holds one readable and writable GenericPart.
 */
namespace QUADATO.Harness.Core.Library.Interfaces
{
	public interface IUpgradePartItem
	{
		GenericPart Part { get; set; }
	}
}
