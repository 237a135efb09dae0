namespace Quadato.DorvaLix.Base
{
	public partial class Context
	{
		/// <summary>
		/// Deletes the native context when this wrapper owns it.
		/// </summary>
		private unsafe void Release()
		{
			if (m_bDelete && m_pEContext != null)
			{
				Module1.DestroyContext((NativeContext*)m_pEContext);
				Module1.delete(m_pEContext, 152);
			}
			m_pEContext = null;
		}
	}
}
