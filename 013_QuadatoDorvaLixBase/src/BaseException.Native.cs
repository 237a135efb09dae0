namespace Quadato.DorvaLix.Base
{
	public partial class BaseException
	{
		/// <summary>
		/// Wraps a native exception taken from the host's system messages; the wrapper owns it.
		/// </summary>
		internal unsafe BaseException(EBaseException* pEBaseException, string strErrorText) : base(strErrorText)
		{
			m_pEBaseException = pEBaseException;
			m_bDeleteInternalObject = true;
		}

		private unsafe void Init(string strErrorText, MessageLevel eErrorLevel)
		{
			m_pEBaseException = Module1.CreateBaseException(strErrorText, (int)eErrorLevel);
		}

		private unsafe void Release()
		{
			if (m_bDeleteInternalObject && m_pEBaseException != null)
			{
				Module1.DestroyBaseException(m_pEBaseException);
			}
			m_pEBaseException = null;
		}
	}
}
