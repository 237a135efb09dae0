// Members of the relation, merged function, net definition point and property configuration.
using Quadato.DorvaLix.DataModel.E3D;

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>The relation id of the native relation description (its first ushort).</summary>
        internal static ushort vyh(DMRelationDescr* descr) => ((ushort*)descr)[0];

        /// <summary>The index of the native relation description (the short after the id).</summary>
        internal static short vyg(DMRelationDescr* descr) => ((short*)descr)[1];
    }

    public partial class MergedFunction
    {
        /// <summary>Creates the merged function of the function, in its project.</summary>
        public unsafe void Create(StorableObject function)
        {
            if (function == null)
            {
                throw new System.ArgumentNullException("function");
            }
            this.createInternal(Module1.GetProjectId(function.getHandle()));
            Module1.SetParent(this.getHandle(), function.getHandle());
        }
    }

    public partial class NetDefinitionPoint
    {
        /// <summary>The connection points of the symbol (as many as the symbol reference holds).</summary>
        private unsafe PinBase[] ConnectionPoints()
        {
            int nCount = Module1.GetAttribute(this.getHandle(), "ConnectionPointCount", 0);
            PinBase[] points = new PinBase[nCount];
            for (int i = 0; i < nCount; i++)
            {
                points[i] = new PinBase(this, i);
            }
            return points;
        }
    }
}

namespace Quadato.DorvaLix.DataModel.Planning
{
    public partial class PropertyConfiguration
    {
        private unsafe void disposeConfiguration()
        {
            if (this.m_pDMPlaObjectDefinitionHandle != null)
            {
                Module1.DeleteHandle((BaseHandle*)this.m_pDMPlaObjectDefinitionHandle);
                this.m_pDMPlaObjectDefinitionHandle = null;
            }
        }
    }
}
