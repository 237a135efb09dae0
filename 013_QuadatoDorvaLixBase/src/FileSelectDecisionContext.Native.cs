/*
 * Destroys the native context if one is held, then nulls the pointer, so a repeat call skips
 * destroying.
 */
namespace Quadato.DorvaLix.Base
{
	public partial class FileSelectDecisionContext
	{
		private unsafe void Release()
		{
			if (m_pFileSelectDecisionContext != null)
			{
				Module1.DestroyFileSelectDecisionContext(m_pFileSelectDecisionContext);
			}
			m_pFileSelectDecisionContext = null;
		}
	}
}
