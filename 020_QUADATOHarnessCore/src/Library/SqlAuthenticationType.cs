/*
 * SQL login mode: Unset 0, Windows 1, SQL 2.
 */
namespace QUADATO.Harness.Core.Library
{
	public enum SqlAuthenticationType
	{
		Unset = 0,
		WindowsAuthentication = 1,
		SqlAuthentication = 2
	}
}
