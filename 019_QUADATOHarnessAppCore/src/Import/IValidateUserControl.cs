/*
 * Lets a user control answer with a single bool whether it is valid.
 */
namespace QUADATO.Harness.AppCore.Import
{
	public interface IValidateUserControl
	{
		bool IsValid();
	}
}
