// The other half of Verification and PartVerification: the settings path of a check's filter and
// the messages a check reports, which go through its proxy in the host to the project the inspection goes over.
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.EServices
{
    public abstract partial class Verification
    {
        /// <summary>Settings key of the filter configuration of the checked objects: none of its own for a plain check.</summary>
        public virtual string FilterConfigPath
        {
            get { return string.Empty; }
        }

        /// <summary>Reports the check's message about the objects (the second may be null), with the text parameter.</summary>
        public virtual unsafe void DoErrorMessage(StorableObject oObject1, StorableObject oObject2, string strTextParameter)
        {
            Module1.ReportMessage(this.m_pVerificationProxy, oObject1 == null ? null : Handle.Fetch(oObject1), oObject2 == null ? null : Handle.Fetch(oObject2),
                strTextParameter, null, null);
        }
    }

    public abstract partial class PartVerification
    {
        /// <summary>Reports the check's message about the part of that number and variant, with the text parameter.</summary>
        public virtual unsafe void DoErrorMessage(string strPartNr, string strVariant, string strTextParameter)
        {
            Module1.ReportMessage(this.m_pVerificationProxy, null, null, strTextParameter, strPartNr, strVariant);
        }
    }
}
