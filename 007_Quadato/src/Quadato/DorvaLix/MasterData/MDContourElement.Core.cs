// The parts of MDContourElement and MDUserDefinedPropertyDefinition: their release.
namespace Quadato.DorvaLix.MasterData
{
    public partial class MDContourElement
    {
        /// <summary>Releases the native contour element the object holds, if any.</summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (this.m_eXINVContourElement != null)
            {
                NativeMasterData.ReleaseState(this.m_eXINVContourElement);
                NativeMethods.delete(this.m_eXINVContourElement, 72uL);
                this.m_eXINVContourElement = null;
            }
        }
    }

    public partial class MDUserDefinedPropertyDefinition
    {
        /// <summary>The definition holds nothing native: there is nothing to release.</summary>
        private void ReleaseUnmanaged()
        {
        }
    }
}
