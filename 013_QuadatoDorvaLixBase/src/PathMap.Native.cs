namespace Quadato.DorvaLix.Base
{
	public partial class PathMap
	{
		/// <summary>
		/// Replaces the host's path variables, e.g. "$(MD_MACROS)", by the folders they stand for.
		/// </summary>
		public static string SubstitutePath(string strPath)
		{
			return Module1.SubstitutePath(strPath);
		}
	}
}
