// Members of the terminals, terminal strips, cables and function definitions.
// A bridge is a connection between two terminals that carries a bridge kind (the connection's "BridgeKind", with its
// "BridgeType"); the terminals of a strip are the functions named after the strip (strip name, ':', terminal).
using System.Collections.Generic;
using System.Threading;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel.MasterData;

namespace Quadato.DorvaLix.DataModel
{
    /// <summary>The native function types.</summary>
    internal static class FunctionTypes
    {
        internal static ushort FunctionTypes_GetNmcTerminalStripId() => (ushort)InternalTypeIds.TypeIds.TerminalStrip;
    }

    internal static unsafe partial class Module1
    {
        /// <summary>The property id of the property description.</summary>
        internal static ushort rup(EPropDescr* propDescr) => NativeDataModel.GetPropDescrId(propDescr);
    }

    public partial class FunctionDefinition
    {
        /// <summary>A function definition of the category with the connection points and the variant, in the project.</summary>
        [System.Obsolete("This constructor has been deprecated. Please use other constructors.")]
        public unsafe FunctionDefinition(Project pProject, Function.Enums.Category eCategory, short nConnectionPoints, short nVariant)
            : base(null)
        {
            this.m_pProject = pProject;
            this.createInternal(Module1.GetProjectId(pProject.getHandle()));
            Module1.SetAttribute(this.getHandle(), "Category", eCategory);
            Module1.SetAttribute(this.getHandle(), "ConnectionPoints", nConnectionPoints);
            Module1.SetAttribute(this.getHandle(), "Variant", nVariant);
        }
    }
}

namespace Quadato.DorvaLix.DataModel.EObjects
{
    public partial class Terminal
    {
        internal unsafe Terminal(DMFunctionHandle* handle)
            : base(handle)
        {
        }

        /// <summary>The bridges from this terminal to other terminals.</summary>
        public virtual unsafe Terminal.Bridge[] Bridges => TerminalStrip.getBridges(this, false, null, false);

        /// <summary>Whether the terminal is the main terminal of its terminal block (a lone terminal is).</summary>
        public virtual unsafe bool IsMainTerminal => Module1.GetAttribute(this.getHandle(), "IsMainTerminal", true);

        /// <summary>The main terminal of the terminal block this terminal belongs to; null for none.</summary>
        private unsafe Terminal checkTerminalBlock_GetMainTerm()
        {
            return Module1.GetAttribute<Terminal>(this.getHandle(), "MainTerminal", null);
        }

        public partial class Bridge
        {
            public partial class BridgeInfo
            {
                internal BridgeInfo(Connection connection, Function bridgedTerminal, int type, Terminal.Bridge.Kinds kind)
                {
                    this.Conn = connection;
                    this.BridgedTerminal = (Terminal)bridgedTerminal;
#pragma warning disable 618
                    this.BridgedFunction = bridgedTerminal;
                    this.IsSmallBridge = kind == Terminal.Bridge.Kinds.Small;
#pragma warning restore 618
                    this.Type = type;
                    this.Kind = kind;
                }
            }
        }

        public sealed partial class TerminalStripCache
        {
            /// <summary>Gives the shared lock back; the outermost cache (bClear) also ends the caching.</summary>
            private static void Clear(bool bClear)
            {
                if (bClear)
                {
                    Terminal.TerminalStripCache.bUseCache = false;
                }
                if (Monitor.IsEntered(m_lock))
                {
                    Monitor.Exit(m_lock);
                }
            }
        }
    }

    public partial class Cable
    {
        /// <summary>Creates the cable on the page with the symbol variant and the logical area between the points.</summary>
        public void Create(Page oPage, SymbolVariant symbVariant, PointD p1, PointD p2)
        {
            base.Create(oPage, symbVariant);
            this.setLogicalArea_internal(p1, p2);
        }
    }

    public partial class TerminalStrip
    {
        /// <summary>
        /// The bridges of the terminal (or, for none, of every terminal of the strip of the handle), one per terminal
        /// that has any; optimized into connected sections when asked (split vertically when asked).
        /// </summary>
        internal static unsafe Terminal.Bridge[] getBridges(Terminal term, bool bOptimize, BaseHandle* hStrip, bool bSplit)
        {
            List<Terminal> terminals = new List<Terminal>();
            if (term != null)
            {
                terminals.Add(term);
            }
            else
            {
                string strPrefix = Module1.GetAttribute(hStrip, "Name", string.Empty) + ":";
                foreach (System.IntPtr h in NativeDataModel.GetProjectObjectHandles(Module1.GetProjectId(hStrip), (uint)InternalTypeIds.TypeIds.Function))
                {
                    try
                    {
                        if (Module1.GetAttribute((BaseHandle*)h.ToPointer(), "Name", string.Empty).StartsWith(strPrefix))
                        {
                            terminals.Add(new Terminal((DMFunctionHandle*)h.ToPointer()));
                        }
                    }
                    finally
                    {
                        NativeDataModel.DeleteHandle(h.ToPointer());
                    }
                }
            }
            List<Terminal.Bridge> bridges = new List<Terminal.Bridge>();
            foreach (Terminal terminal in terminals)
            {
                List<Terminal.Bridge.BridgeInfo> segments = new List<Terminal.Bridge.BridgeInfo>();
                foreach (Connection connection in terminal.Connections)
                {
                    object kind = NativeDataModel.GetAttribute(connection.getHandle(), "BridgeKind");
                    Function start = connection.StartPin == null ? null : connection.StartPin.ParentFunction;
                    Function end = connection.EndPin == null ? null : connection.EndPin.ParentFunction;
                    Function other = start == terminal ? end : start;
                    if (kind is Terminal.Bridge.Kinds && other != null)
                    {
                        Terminal otherTerminal = other as Terminal ?? new Terminal((DMFunctionHandle*)other.getHandle());
                        segments.Add(new Terminal.Bridge.BridgeInfo(connection, otherTerminal, Module1.GetAttribute(connection.getHandle(), "BridgeType", 0), (Terminal.Bridge.Kinds)kind));
                    }
                }
                if (segments.Count > 0)
                {
                    bridges.Add(new Terminal.Bridge(segments.ToArray(), terminal, bSplit));
                }
            }
            return (bOptimize ? TerminalStrip.optimizeBridges(bridges, bSplit) : bridges).ToArray();
        }
    }
}
