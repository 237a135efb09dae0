namespace Quadato.DorvaLix.Base
{
	public partial class Settings
	{
		/// <summary>
		/// Whether the host's settings hold the setting of this path (e.g. "USER.Group@Name").
		/// </summary>
		public bool ExistSetting(string strPath)
		{
			return Module1.ExistSetting(strPath);
		}

		/// <summary>
		/// The nIndex-th value of a string setting; empty when the setting holds none.
		/// </summary>
		public string GetStringSetting(string strPath, int nIndex)
		{
			return Module1.GetStringSetting(strPath, nIndex);
		}
	}
}
