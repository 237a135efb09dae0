namespace Quadato.DorvaLix.Base
{
	public partial class Progress
	{
		private void Destroy()
		{
			Release();
		}

		/// <summary>
		/// Deletes the native progress when this wrapper owns it.
		/// </summary>
		private unsafe void Release()
		{
			if (m_bDelete && m_pEProgress != null)
			{
				Module1.DestroyProgress(m_pEProgress);
			}
			m_pEProgress = null;
		}
	}
}
