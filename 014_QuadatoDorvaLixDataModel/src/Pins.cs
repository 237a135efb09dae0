// Members of the pins (connection points), and the native point functions.
// A pin's values are held by the object it belongs to, by the pin's number.
using Quadato.DorvaLix.Base;

namespace Quadato.DorvaLix.DataModel
{
    internal static unsafe partial class Module1
    {
        /// <summary>Whether two native connection points are the same.</summary>
        internal static bool vao(DMConnectionPoint* left, DMConnectionPoint* right)
        {
            return left == right || (left != null && right != null && *(long*)left == *(long*)right);
        }

        /// <summary>The X coordinate of the native point.</summary>
        internal static double* stu(EPoint* pt) => (double*)pt;

        /// <summary>The Y coordinate of the native point.</summary>
        internal static double* stv(EPoint* pt) => (double*)pt + 1;

        /// <summary>Sets the native point to the coordinates.</summary>
        internal static void sba(EPoint* pt, double x, double y)
        {
            ((double*)pt)[0] = x;
            ((double*)pt)[1] = y;
        }
    }

    public partial class PinBase
    {
        /// <summary>The connection point of the number on the symbol reference.</summary>
        internal unsafe PinBase(SymbolReference parent, int pinIdx)
        {
            this.m_pParent = parent;
            this.m_idx = pinIdx;
            if (parent != null)
            {
                this.m_pos = Module1.GetAttribute(parent.getHandle(), "Pin" + pinIdx + ".Location", new PointD(0.0, 0.0));
                this.m_dir = Module1.GetAttribute(parent.getHandle(), "Pin" + pinIdx + ".Direction", default(PinBase.Directions));
            }
        }
    }

    public sealed partial class Pin
    {
        private unsafe T pinValue<T>(string strName, T defaultValue)
        {
            return this.m_pParent == null ? defaultValue : Module1.GetAttribute(this.m_pParent.getHandle(), "Pin" + this.Index + "." + strName, defaultValue);
        }

        /// <summary>The number of the graphical connection point of the pin; negative for none.</summary>
        internal int getGraphicalTerminalPointNr() => this.pinValue("GraphicalTerminalPointNr", this.Index);

        public Pin.ConnPointType Type => this.pinValue("Type", default(Pin.ConnPointType));

        public Pin.SignalType Signal => this.pinValue("Signal", Pin.SignalType.Invalid);

        public Pin.PotentialType Potential => this.pinValue("Potential", default(Pin.PotentialType));

        public int TargetCount => this.pinValue("TargetCount", 0);

        public int MaxConnectionCount => this.pinValue("MaxConnectionCount", 0);

        public int PlcTrackingOneBased => this.pinValue("PlcTrackingOneBased", 0);

        public string ConsumerSources => this.pinValue("ConsumerSources", string.Empty);

        public bool IsExtern => this.pinValue("IsExtern", false);

        internal bool isCableConnectionPoint => this.pinValue("IsCableConnectionPoint", false);

        /// <summary>The connections at the pin.</summary>
        public Connection[] Connections => this.pinValue("Connections", new Connection[0]);

        private unsafe void ReleaseNative()
        {
            if (this.m_pConnPt != null)
            {
                Module1.delete(this.m_pConnPt);
                this.m_pConnPt = null;
            }
            if (this.m_phSymbol != null)
            {
                Module1.DeleteHandle((BaseHandle*)this.m_phSymbol);
                this.m_phSymbol = null;
            }
            if (this.m_phFctDefFromLib != null)
            {
                Module1.DeleteHandle((BaseHandle*)this.m_phFctDefFromLib);
                this.m_phFctDefFromLib = null;
            }
        }
    }
}
