namespace Quadato.DorvaLix.Base
{
	public partial class SchemeSetting
	{
		private unsafe void Destroy()
		{
			if (m_bDelete && m_pSchemeSetting != null)
			{
				Module1.DestroySchemeSetting(m_pSchemeSetting);
			}
			m_pSchemeSetting = null;
		}
	}
}
