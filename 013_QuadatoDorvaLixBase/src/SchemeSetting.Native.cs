namespace Quadato.DorvaLix.Base
{
	public partial class SchemeSetting
	{
		/// <summary>Replaces the wrapped setting by a new one of its own, freed on Dispose.</summary>
		protected unsafe void Set()
		{
			this.Destroy();
			this.m_pSchemeSetting = Module1.CreateSchemeSetting();
			this.m_bDelete = true;
		}

		/// <summary>Get to a specified settings schema.</summary>
		public unsafe void Init(string strScheme)
		{
			Module1.InitSchemeSetting(this.m_pSchemeSetting, strScheme);
		}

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
