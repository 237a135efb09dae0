// Members of Mate: the mate's transformation and matching names, held by the
// placement the mate belongs to.
using System.Windows.Media.Media3D;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Mate
    {
        private void Implementation_notDisposing()
        {
            this.m_pSource = null;
        }

        /// <summary>The names of the mates allowed to match this one ('|' between them; empty: all).</summary>
        private unsafe void setMatchingMateNames(string strNames)
        {
            if (this.m_pSource != null)
            {
                Module1.SetAttribute(this.m_pSource.getHandle(), "MatchingMateNames", strNames ?? string.Empty);
            }
        }

        /// <summary>The position and orientation of the mate.</summary>
        public virtual unsafe Matrix3D Transformation
        {
            get
            {
                return this.m_pSource == null ? Matrix3D.Identity : Module1.GetAttribute(this.m_pSource.getHandle(), "MateTransformation", Matrix3D.Identity);
            }
        }
    }
}
