// The part of MDSymbolPosition: its tokens, kept by the native core with the part's symbol
// positions.
namespace Quadato.DorvaLix.MasterData
{
    public partial class MDSymbolPosition
    {
        private unsafe string getToken(int nToken)
        {
            return NativeMasterData.GetSymbolPositionToken(this.m_pMDPart.getHandle(), this.m_iPos, nToken);
        }

        private unsafe void setToken(int nToken, string strValue)
        {
            NativeMasterData.SetSymbolPositionToken(this.m_pMDPart.getHandle(), this.m_iPos, nToken, strValue);
        }
    }
}
