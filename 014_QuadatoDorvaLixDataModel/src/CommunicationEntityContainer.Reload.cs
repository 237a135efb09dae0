// Members of the (deprecated) communication entity container: the native
// container is a view over the PLC function whose communication entities it holds.
namespace Quadato.DorvaLix.DataModel
{
    public partial class CommunicationEntityContainer
    {
        /// <summary>Loads the container of the PLC's communication entities anew.</summary>
        private unsafe void Reload()
        {
            this.ReleaseUnmanaged();
            this.m_pCommEntitiesContainer = (DMPlcCommunicationEntityContainer*)NativeDataModel.Allocate((ulong)sizeof(DMPlcCommunicationEntityContainer));
            NativeHandle.Attach(this.m_pCommEntitiesContainer, NativeDataModel.Object(this.m_pPLC.getHandle()));
        }

        private unsafe void ReleaseUnmanaged()
        {
            if (this.m_pCommEntitiesContainer != null)
            {
                NativeHandle.Detach(this.m_pCommEntitiesContainer);
                NativeDataModel.Free(this.m_pCommEntitiesContainer);
                this.m_pCommEntitiesContainer = null;
            }
        }
    }
}
