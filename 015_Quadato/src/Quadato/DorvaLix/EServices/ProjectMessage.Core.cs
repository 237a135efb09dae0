// The other half of ProjectMessage: a message of a project held by its native handle; what the
// message is about is read through the handle as well.
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.EServices
{
    public partial class ProjectMessage
    {
        /// <summary>Takes over the handle (released with the message).</summary>
        internal unsafe ProjectMessage(ProjectMessageHandle* hPMsg)
        {
            this.m_hPMsg = hPMsg;
        }

        public override unsafe string GetErrorTextParameter() => Module1.GetMessage(this.m_hPMsg).TextParameter;

        public override unsafe string GetAdditionalInfo() => Module1.GetMessage(this.m_hPMsg).AdditionalInfo;

        public override unsafe string GetPartNumber() => Module1.GetMessage(this.m_hPMsg).PartNumber;

        public override unsafe string GetPartVariant() => Module1.GetMessage(this.m_hPMsg).PartVariant;

        public override unsafe StorableObject GetObject1() => Module1.GetMessageObject(this.m_hPMsg, false);

        public override unsafe StorableObject GetObject2() => Module1.GetMessageObject(this.m_hPMsg, true);
    }
}
