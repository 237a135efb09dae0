using System.Runtime.InteropServices;
using System.Collections.Generic;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;
using Quadato.DorvaLix.DataModel.Graphics;


namespace Quadato.DorvaLix.DataModel.EObjects
{
    /// <summary>
    /// <para>Represents a group of terminals. The group placements can be retrieved or the bridge connections from/to terminals.</para>
    ///   <para><h2>Usages examples</h2></para>
    ///   <para><h3>Example 1</h3></para>
    ///   <para>The following code shows how to get the bridges of every TerminalStrip and then call RemoveBridges and CreateBridges to remove and create bridges again:</para>
    ///   <code sample>Function3DAC.cs,12</code>
    /// </summary>
    public partial class TerminalStrip : Function
    {
        /// <summary>
        /// Builds a strip from a function template; the arguments are forwarded to Function
        /// unchanged and no category check is made here.
        /// </summary>
        internal unsafe TerminalStrip(DMFunctionTemplate* hTmplt, ushort* dbID, BaseHandle* hTemplateSourceFunc, ushort nTemplateIndex, bool bReadOnly)
            : base(hTmplt, dbID, hTemplateSourceFunc, nTemplateIndex, bReadOnly)
        {
        }

        public unsafe TerminalStrip(DMFunctionHandle* handle)
            : base(handle)
        {
            // If the wrapped handle is not a terminal strip, the partly built object is disposed
            // before the exception is rethrown, so the native handle is not left held by an object
            // the caller never receives.
            try
            {
                // Throws unless the handle's category is 102 (TerminalDefText); 122 is the number of the message.
                this.testCategory(handle, 102, 122);
            }
            catch {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        ///  <para>Initializes a new instance of the Quadato.DorvaLix.DataModel.EObjects.TerminalStrip class.</para>
        ///  <para>Create a new terminal strip.</para>
        /// </summary>
        public unsafe TerminalStrip()
            :base(null)
        {
        }

        /// <summary>
        /// <para>Get the category.</para>
        /// </summary>
        /// <returns>Returns a Function.Enums.Category.</returns>
        public override Quadato.DorvaLix.DataModel.Function.Enums.Category Category
        {
            get { return base.Category; }
        }

        /// <summary>
        /// <para>Creates a new property list to access the properties related with this function.</para>
        /// </summary>
        /// <returns>Returns a TerminalStripPropertyListComplete.</returns>
        new public TerminalStripPropertyListComplete Properties
        {
            get
            {
                // The property list is created on first access and cached in properties by
                // createPropertyList, so later reads return the same instance.
                return (TerminalStripPropertyListComplete)(properties ??  createPropertyList());
            }
        }

        private unsafe void cleanup()
        {
        }

        private void cleanupUnmanaged()
        {
        }

        /// <summary>
        /// <para>Retrieves all terminal bridges without optimization.</para>
        /// </summary>
        /// <returns>Returns an array of Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge: all bridges of all levels, keep the split until you’re using Bridges_Split, but not optimized!</returns>
        public unsafe Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge[] Bridges_NotOptimized
        {
            // The true/false flags select the optimized and split variants: here neither
            // optimization nor vertical split is applied.
            get { return getBridges(null, false, this.getHandle(), false); }
        }

        /// <summary>
        /// <para>Retrieves all terminal bridges without optimization.</para>
        /// </summary>
        /// <returns>Returns the same array of Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge as Bridges_NotOptimized.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Obsolete("This property has been deprecated. Please use Bridges_NotOptimized property instead.")]
        public Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge[] MultiLevelBridges
        {
            get { return this.Bridges_NotOptimized; }
        }

        /// <summary>
        /// <para>Retrieves all terminal bridges without vertical split.</para>
        /// </summary>
        /// <returns>Returns an array of Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge: vertical terminals not splited.</returns>
        public unsafe Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge[] Bridges
        {
            // Optimized with vertical split off; Bridges_Split differs only in the last flag.
            get { return getBridges(null, true, this.getHandle(), false); }
        }

        /// <summary>
        /// <para>Retrieves all terminal bridges with vertical split.</para>
        /// </summary>
        /// <returns>Returns an array of Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge: vertical terminals splited.</returns>
        public unsafe Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge[] Bridges_Split
        {
            get { return getBridges(null, true, this.getHandle(), true); }
        }

        /// <summary>
        /// Merges bridge segments into connected sections, one output bridge per section, grouped
        /// by segment kind and type. Each section starts at the first terminal it saw, Terms[0]. An
        /// empty input gives an empty list.
        /// </summary>
        internal static List<Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge> optimizeBridges(List<Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge> lstIn, bool bVerical)
        {

            // Segments of different kind or type are never merged; the sorted key list also fixes
            // the output order, by Type first and then Kind.
            SortedList<BridgeKindDescr, List<BrSection>> sectionsHash = new SortedList<BridgeKindDescr, List<BrSection>>(new BridgeKindDescr.Comparer());

            for (int i=0; i<lstIn.Count; i++)
            {
                Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge b = lstIn[i];
                // A bridge may carry several segments; each one is placed on its own, so one
                // bridge's segments can end up in different sections.
                foreach (Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge.BridgeInfo sgmnt in b.BridgeSegments)
                {
                    BridgeKindDescr k;
                    k.Kind = sgmnt.Kind;
                    k.Type = sgmnt.Type;

                    if (!sectionsHash.ContainsKey(k))
                        sectionsHash.Add(k, new List<BrSection>());
                
                    // Gathers every existing section of this kind that already touches either end
                    // of the segment, because one segment can join two sections that were separate
                    // until now.
                    List<BrSection> lst = sectionsHash[k];
                    List<BrSection> lstLigs = new List<BrSection>();
                    for (int j = 0; j < lst.Count; j++)
                        if (lst[j].Terms.Contains(b.Term) || lst[j].Terms.Contains(sgmnt.BridgedTerminal))
                            lstLigs.Add(lst[j]);

                    if (lstLigs.Count == 0)
                    {
                        // The segment touches no known section, so it starts a new two-terminal
                        // section.
                        lst.Add(new BrSection(b.Term, sgmnt));
                    }
                    else
                    {
                        // The segment goes into the first touching section, and every other
                        // touching section is folded into it and dropped. For example, with
                        // sections {A,B} and {C,D}, a segment B->C leaves a single section
                        // {A,B,C,D}.
                        lstLigs[0].Merge(b.Term, sgmnt);
                        for (int j = 1; j < lstLigs.Count; j++)
                        {
                            for (int g = 0; g < lstLigs[j].Segments.Count; g++)
                                lstLigs[0].Merge(lstLigs[j].Terms[0], lstLigs[j].Segments[g]);

                            lst.Remove(lstLigs[j]);
                        }
                    }

                        
                }
            }


            // One Bridge per remaining section, built from its segments and anchored at Terms[0].
            List<Quadato.DorvaLix.DataModel.EObjects.Terminal.Bridge> retLst = new List<EObjects.Terminal.Bridge>();

            for (int i = 0; i < sectionsHash.Count; i++)
            {
                List<BrSection> lst = sectionsHash.Values[i];
                for (int j = 0; j < lst.Count; j++)
                {
                    retLst.Add(new EObjects.Terminal.Bridge(lst[j].Segments.ToArray(), lst[j].Terms[0], bVerical));
                }
            }

            return retLst;
        }



        /// <summary>
        /// The sort key for grouping segments. Two descriptors are equal only when both Kind and
        /// Type match.
        /// </summary>
        internal struct BridgeKindDescr
        {
            public EObjects.Terminal.Bridge.Kinds Kind;
            public int Type;

            public class Comparer : IComparer<BridgeKindDescr>
            {
                
                public virtual int Compare(BridgeKindDescr x, BridgeKindDescr y)
                {
                    // The comparison is on Type first, then on Kind.
                    int xT = x.Type;
                    int yT = y.Type;
                    if (xT == yT)
                        return x.Kind.CompareTo(y.Kind);
                    else
                        return xT.CompareTo(yT);
                }
            }

            public BridgeKindDescr(EObjects.Terminal.Bridge.Kinds k, int t)
            {
                this.Kind = k;
                this.Type = t;
            }
        }


        /// <summary>
        /// A connected group of bridged terminals. Terms holds no duplicates, Conns keeps a
        /// connection from being added twice, and Segments holds one entry per distinct connection.
        /// </summary>
        internal class BrSection
        {
            public List<Terminal> Terms = new List<Terminal>();
            public List<Connection> Conns = new List<Connection>();
            public List<Terminal.Bridge.BridgeInfo> Segments = new List<EObjects.Terminal.Bridge.BridgeInfo>();

            public BrSection( Terminal termA, Terminal.Bridge.BridgeInfo sgmnt )
            {
                // termA --> sgmnt.BridgedTerminal = adding the 2 ends of the section term
                Terms.Add(termA);
                // Both ends are stored, so later segments can be matched by either terminal.
                Terms.Add(sgmnt.BridgedTerminal);
                Conns.Add(sgmnt.Conn);
                Segments.Add(sgmnt);
            }

            /// <summary>
            /// Adds a segment to this section, skipping it when its connection is already present,
            /// so merging the same section twice adds no duplicate segments.
            /// </summary>
            public void Merge(Terminal termA, Terminal.Bridge.BridgeInfo sgmnt)
            {
                // termA --> sgmnt.BridgedTerminal = maintaining both ends (terminals) of the section and adding Connection

                if (!Terms.Contains(termA))
                    Terms.Add(termA);

                if (!Terms.Contains(sgmnt.BridgedTerminal))
                    Terms.Add(sgmnt.BridgedTerminal);

                if (!Conns.Contains(sgmnt.Conn))
                {
                    // A segment that points back at the section's first terminal is stored
                    // reversed, so that every segment leads away from Terms[0].
                    Conns.Add(sgmnt.Conn);

                    // changing direction of the bridge reversed to match with which list term was added first
                    if (sgmnt.BridgedTerminal == Terms[0])
                        Segments.Add(new EObjects.Terminal.Bridge.BridgeInfo(sgmnt.Conn, termA, sgmnt.Type, sgmnt.Kind));
                    else
                        Segments.Add(sgmnt);
                }


            }


        }


        /// <summary>
        /// Caches the new list in properties, which is what the Properties getter checks.
        /// </summary>
        private protected override UniversalPropertyList createPropertyList()
        {
            TerminalStripPropertyListComplete lstproperties = new TerminalStripPropertyListComplete(this);
            properties = lstproperties;
            return lstproperties;
        }
        internal static ushort getStaticTypeId()
        {
            return FunctionTypes.FunctionTypes_GetNmcTerminalStripId();
        }

        /// <summary>
        /// The attribute lets corrupted-state exceptions reach this method instead of skipping it.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            // The base is disposed in a finally block, so the native handle is released even when
            // local cleanup throws.
            if (bDisposing)
            {
                try
                {
                    cleanup();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    cleanupUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
