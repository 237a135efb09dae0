namespace Quadato.DorvaLix.Base
{
	public partial class SettingNode
	{
		private unsafe void DestroyInternal()
		{
			if (m_bDelete && m_pESNodeHandle != null)
			{
				Module1.DestroySettingNode(m_pESNodeHandle);
			}
			m_pESNodeHandle = null;
		}
	}
}
