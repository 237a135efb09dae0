/*
 * Describes one connection point of a symbol variant by its location, direction and index.
 * Changing location or direction stores the new value and then calls Update. Remove asks the
 * owning variant to drop the point at its index and then marks it as removed.
 */
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.MasterData
{
    public partial class MDSymbolConnectionPoint
    {
        protected PointD m_Location;

        protected PinBase.Directions m_Direction;

        protected MDSymbolVariant m_SymbolVariant;

        /// <summary>
        /// Index passed to RemoveSymbolConnectionPoint. It starts at 0 unless set elsewhere.
        /// </summary>
        protected int m_Idx = 0;

        protected bool m_bRemoved = false;

        public PointD Location
        {
            get
            {
                return this.m_Location;
            }
            // Update runs on every assignment, even when the new location equals the old one.
            set
            {
                this.m_Location = value;
                this.Update();
            }
        }

        public PinBase.Directions Direction
        {
            get
            {
                return this.m_Direction;
            }
            set
            {
                this.m_Direction = value;
                this.Update();
            }
        }

        /// <summary>
        /// The removed flag is set only after RemoveSymbolConnectionPoint returns. If that call
        /// throws, or m_SymbolVariant is null, the flag stays false.
        /// </summary>
        public void Remove()
        {
            this.m_SymbolVariant.RemoveSymbolConnectionPoint(this.m_Idx);
            this.m_bRemoved = true;
        }

        internal int Idx
        {
            get
            {
                return this.m_Idx;
            }
        }
    }
}
