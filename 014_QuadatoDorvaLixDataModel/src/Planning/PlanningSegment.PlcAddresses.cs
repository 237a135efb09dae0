// Members of the planning segment and its PLC addresses.
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel.Planning
{
    public partial class PlanningSegment
    {
        /// <summary>
        /// Passes every argument unchanged to the static ArticleReference.AddArticleReference, with
        /// this segment as owner.
        /// </summary>
        public virtual ArticleReference AddArticleReference(string strArticleNR, string strVariantNR, uint nCount, bool bClean)
        {
            return ArticleReference.AddArticleReference(this, strArticleNR, strVariantNR, nCount, bClean);
        }

        /// <summary>Adds a PLC address to the segment, after the address given (none: at the end).</summary>
        public unsafe PLCAddress AddPLCAddress(PLCAddress pInsertAfter)
        {
            // The addresses are kept as a segment attribute; on first use an empty list is created
            // and stored before anything is inserted.
            List<PLCAddress> addresses = Module1.GetAttribute<List<PLCAddress>>(this.getHandle(), "PLCAddresses", null);
            if (addresses == null)
            {
                addresses = new List<PLCAddress>();
                Module1.SetAttribute(this.getHandle(), "PLCAddresses", addresses);
            }
            // No address given puts the new one at the end; otherwise it goes right after the
            // given one, e.g. after index 2 it lands at 3. An address not in the list gives
            // IndexOf -1, so index 0.
            int nIndex = pInsertAfter == null ? addresses.Count : addresses.IndexOf(pInsertAfter) + 1;
            // Each address gets its own copy of the segment handle, which disposePLCAddress later
            // deletes, plus its index as position.
            PLCAddress address = new PLCAddress((DMPlaBaseHandle*)Module1.CopyHandle(this.getHandle()), new ArrayPositionHandle((ulong)nIndex));
            addresses.Insert(nIndex, address);
            return address;
        }

        public partial class PLCAddress
        {
            internal unsafe PLCAddress(DMPlaBaseHandle* pParentHandle, ArrayPositionHandle pPosition)
            {
                this.m_pParentHandle = pParentHandle;
                this.m_pPosition = pPosition;
            }

            /// <summary>
            /// Deletes the copied parent handle and clears the field, so a second call does
            /// nothing.
            /// </summary>
            private unsafe void disposePLCAddress()
            {
                if (this.m_pParentHandle != null)
                {
                    Module1.DeleteHandle((BaseHandle*)this.m_pParentHandle);
                    this.m_pParentHandle = null;
                }
            }
        }
    }
}
