/*
 * Frees the native parser if held and clears both parser and parameter pointers.
 */
using Quadato.DorvaLix.Baseu;

namespace Quadato.DorvaLix.Base
{
	public partial class UnitParser
	{
		private unsafe void DisposeParser()
		{
			if (m_pParser != null)
			{
				NativeMethods.DestroyUnitParser(m_pParser);
			}
			m_pParser = null;
			m_pParseParameter = null;
		}
	}
}
