using System.Collections.Specialized;

namespace Quadato.DorvaLix.Base
{
	public partial class SysMessagesEnumerator
	{
		/// <summary>
		/// Takes a snapshot of the host's system messages from bookmark nBookmark up to nBookmarkEnd (0: up to
		/// the current bookmark) whose level is nErrLevel or higher.
		/// </summary>
		public unsafe SysMessagesEnumerator(int nBookmark, int nBookmarkEnd, MessageLevel nErrLevel)
		{
			m_nBookmark = nBookmark;
			m_nBookmarkEnd = nBookmarkEnd;
			m_nErrLevel = nErrLevel;
			m_dicMessages = new OrderedDictionary();
			int nEnd = nBookmarkEnd != 0 ? nBookmarkEnd : Module1.GetSystemBookmarkId();
			for (int i = nBookmark; i < nEnd; i++)
			{
				EBaseException* pMessage = Module1.GetSystemMessage(i);
				if (Module1.GetExceptionLevel(pMessage) >= (int)nErrLevel)
				{
					m_dicMessages.Add(m_dicMessages.Count, new BaseException(pMessage, Module1.GetExceptionText(pMessage)));
				}
				else
				{
					Module1.DestroyBaseException(pMessage);
				}
			}
			m_nCount = m_dicMessages.Count;
			m_nCurrentIndex = -1;
		}
	}
}
