// Members of Block: breaking a block up into the placements it holds.
namespace Quadato.DorvaLix.DataModel
{
    public partial class Block
    {
        /// <summary>
        /// Breaks the block up: the placements it holds go to what the block was placed in (its page or group) and the
        /// block is taken off; returns those placements. bRedraw asks the graphical editor to redraw (there is none here).
        /// </summary>
        public virtual unsafe Placement[] BreakUp(bool bRedraw)
        {
            Placement[] placements = Module1.GetChildren<Placement>(this.getHandle(), 0u);
            BaseHandle* hParent = Module1.GetParentHandle(this.getHandle());
            try
            {
                foreach (Placement placement in placements)
                {
                    Module1.SetParent(placement.getHandle(), hParent);
                }
                Module1.SetParent(this.getHandle(), null);
            }
            finally
            {
                if (hParent != null)
                {
                    Module1.DeleteHandle(hParent);
                }
            }
            return placements;
        }
    }
}
