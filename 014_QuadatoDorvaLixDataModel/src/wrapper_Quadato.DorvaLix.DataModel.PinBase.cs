namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// All connection points of a symbol reference.
    /// </summary>
    /// <description>
    /// The PinBase class provides methods
    /// and properties to set and read data of the symbol connection points in single symbol reference,
    /// for example to enter, change and read out a connection point.
    /// </description>
    public partial class PinBase : System.IDisposable
    {
        /// <summary>
        /// Initializes a connection point without a parent symbol reference.
        /// </summary>
        /// <param name="pinIdx">The index of the connection point.</param>
        /// <param name="ptLocation">The location of the connection point.</param>
        /// <param name="dir">The direction of the connecting line.</param>
        public PinBase(int pinIdx, Quadato.DorvaLix.Base.PointD ptLocation, Quadato.DorvaLix.DataModel.PinBase.Directions dir)
        {
            // With no parent, equality and hashing fall back to the index alone.
            this.m_pParent = null;
            this.m_idx = pinIdx;
            this.m_dir = dir;
            this.m_pos = ptLocation;
        }
        /// <summary>
        /// Leaves every field at its default: no parent, index 0, direction Undefined.
        /// </summary>
        public PinBase()
        {
        }
        private void disposeManaged()
        {
        }
        private void disposeUnmanaged()
        {
        }
        /// <summary>
        /// The parent symbol reference.
        /// </summary>
        public Quadato.DorvaLix.DataModel.SymbolReference Parent
        {
            get
            {
                return this.m_pParent;
            }
            /* No setter */
        }
        /// <summary>
        /// The index of the Pin or PinBase within the list of all Pins or PinBases of its symbol.
        /// </summary>
        /// <value>The index of <c>this</c> in the list of all pins or pinbases of <c>m_pParent</c>.
        /// </value>
        public int Index
        {
            get
            {
                return this.m_idx;
            }
            /* No setter */
        }
        /// <summary>
        /// The logical direction of the connecting line before it reaches the connection point.
        /// </summary>
        public Quadato.DorvaLix.DataModel.PinBase.Directions Direction
        {
            get
            {
                return this.m_dir;
            }
            /* No setter */
        }
        /// <summary>
        /// The logical location of the pin within its symbol in symbol coordinates.
        /// </summary>
        /// <value>Point on the symbol graphic on which the connection point is to be inserted.</value>
        public Quadato.DorvaLix.Base.PointD Location
        {
            get
            {
                return this.m_pos;
            }
            /* No setter */
        }
        public override int GetHashCode()
        {
            // Must stay consistent with ==. Parentless pins hash by index only; otherwise the
            // parent's hash and the index are joined as text and hashed. For example, parent hash
            // 17 and index 3 give the hash of "173".
            if ((this.m_pParent ==  null))
            {
                return m_idx;
            }
            return string.Format("{0}{1}", ((object)(this.m_pParent.GetHashCode())), ((object)(this.m_idx))).GetHashCode();
        }
        public override bool Equals(object @object)
        {
            // A non-PinBase argument becomes null, and == then returns false because this instance
            // is not null.
            return this == (@object as Quadato.DorvaLix.DataModel.PinBase);
        }
        public static bool operator ==(Quadato.DorvaLix.DataModel.PinBase left, Quadato.DorvaLix.DataModel.PinBase right)
        {
            if ((((object)(left) == null))
                        && ((object)(right) == null))
            {
                return true;
            }
            else if ((((object)(left) == null))
                        || ((object)(right) == null))
            {
                return false;
            }
            // Two parentless pins match by index. A pin with a parent never matches a parentless
            // pin, even when the indices are equal.
            if (((left.m_pParent ==  null)
                        && (right.m_pParent ==  null)))
            {
                return left.m_idx == right.m_idx;
            }
            else if ((left.m_pParent ==  null)
                        || right.m_pParent ==  null)
            {
                return false;
            }
            // Parents are compared with Equals, so two wrappers of the same symbol reference
            // compare equal.
            return left.m_pParent.Equals(right.m_pParent) && left.m_idx == right.m_idx;
        }
        public static bool operator !=(Quadato.DorvaLix.DataModel.PinBase left, Quadato.DorvaLix.DataModel.PinBase right)
        {
            return !(left == right);
        }
        /// <summary>
        /// The directions of the connecting line before it reaches the connection point.
        /// </summary>
        public enum Directions
        {
            Undefined = 0,
            Up = 1,
            Right = 2,
            Down = 4,
            Left = 8,
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.disposeManaged();
            }
            else
            {
                this.disposeUnmanaged();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected Quadato.DorvaLix.DataModel.SymbolReference m_pParent;
        protected int m_idx;
        protected Quadato.DorvaLix.DataModel.PinBase.Directions m_dir;
        protected Quadato.DorvaLix.Base.PointD m_pos;
    }
}
