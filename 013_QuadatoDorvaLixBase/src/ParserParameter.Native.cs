/*
 * Allocates and frees the native parser parameter; dispose nulls the pointer, so repeating it
 * destroys nothing.
 */
namespace Quadato.DorvaLix.Base
{
	public partial class ParserParameter
	{
		private unsafe void AllocateParserParameter()
		{
			m_pParserParameter = NativeMethods.CreateParserParameter();
		}

		private unsafe void DisposeParserParameter()
		{
			if (m_pParserParameter != null)
			{
				NativeMethods.DestroyParserParameter(m_pParserParameter);
			}
			m_pParserParameter = null;
		}
	}
}
