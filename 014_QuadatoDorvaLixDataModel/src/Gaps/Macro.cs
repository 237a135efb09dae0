// Members of Macro that the files call and no file holds: the pages the macro holds.
namespace Quadato.DorvaLix.DataModel.MasterData
{
    public partial class Macro
    {
        /// <summary>The pages the macro holds.</summary>
        private protected virtual unsafe Page[] Pages
        {
            get
            {
                if (this.m_pMacro == null)
                {
                    return new Page[0];
                }
                return Module1.GetChildren<Page>((BaseHandle*)this.m_pMacro.Macro, (uint)Internal.InternalTypeIds.TypeIds.Page);
            }
        }
    }
}
