/*
 * Writes terminal-strip values onto a StorableObject through the inherited setProp. Thirteen ids
 * run without gaps from 0x88b8 to 0x88c4. Each id but the last has a set-only named property
 * calling setProp(id, value) and a set_X(index, pv) method calling setProp(id, index, pv). For
 * 0x88c4, the class indexer carries the indexed write. No member here reads values or keeps the
 * counts consistent with one another. Dispose runs a local release step, then the base Dispose
 * with the same flag.
 */
namespace Quadato.DorvaLix.DataModel.EObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class TerminalStripPropertyList : FunctionPropertyList
    {
        /// <summary>
        /// Hands obj to the FunctionPropertyList constructor; the parameterless overload calls the
        /// base's parameterless constructor.
        /// </summary>
        public TerminalStripPropertyList(StorableObject obj) : base(obj)
        {
        }

        public TerminalStripPropertyList()
        {
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        public void set_TERMINALSTRIP_COUNTOFSH(int index, PropertyValue pv)
        {
            // The index is passed through unchanged to setProp's indexed overload, and the id is
            // the same 0x88b8 that the named property below uses.
            this.setProp((AnyPropertyId) 0x88b8L, index, pv);
        }

        public PropertyValue TERMINALSTRIP_COUNTOFSH
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88b8L, value);
            }
        }

        /// <summary>
        /// This member's name starts with TERMINAL_ rather than TERMINALSTRIP_, but it follows the
        /// same pattern, writing id 0x88b9 on this list.
        /// </summary>
        public void set_TERMINAL_COUNTOFINTERNALOBJECTS(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x88b9L, index, pv);
        }

        public PropertyValue TERMINAL_COUNTOFINTERNALOBJECTS
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88b9L, value);
            }
        }

        public void set_TERMINALSTRIP_COUNTOFCOMMON(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x88baL, index, pv);
        }

        public PropertyValue TERMINALSTRIP_COUNTOFCOMMON
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88baL, value);
            }
        }

        public void set_TERMINALSTRIP_COUNTOFN(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x88bbL, index, pv);
        }

        public PropertyValue TERMINALSTRIP_COUNTOFN
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88bbL, value);
            }
        }

        public void set_TERMINALSTRIP_COUNTOFPE(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x88bcL, index, pv);
        }

        public PropertyValue TERMINALSTRIP_COUNTOFPE
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88bcL, value);
            }
        }

        public void set_TERMINALSTRIP_ITEMCOUNT(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x88bdL, index, pv);
        }

        public PropertyValue TERMINALSTRIP_ITEMCOUNT
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88bdL, value);
            }
        }

        /// <summary>
        /// Setting the terminal count does not touch ITEMCOUNT, FIRSTTERMINAL or LASTTERMINAL. Each
        /// setter writes only its own id, so related values stay in step only if callers set each
        /// one.
        /// </summary>
        public void set_TERMINALSTRIP_COUNTOFTERMINALS(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x88beL, index, pv);
        }

        public PropertyValue TERMINALSTRIP_COUNTOFTERMINALS
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88beL, value);
            }
        }

        public void set_TERMINALSTRIP_FIRSTTERMINAL(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x88bfL, index, pv);
        }

        public PropertyValue TERMINALSTRIP_FIRSTTERMINAL
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88bfL, value);
            }
        }

        public void set_TERMINALSTRIP_LASTTERMINAL(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x88c0L, index, pv);
        }

        public PropertyValue TERMINALSTRIP_LASTTERMINAL
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88c0L, value);
            }
        }

        /// <summary>
        /// The three diagram-page values use consecutive ids 0x88c1, 0x88c2 and 0x88c3. Swapping a
        /// literal would silently write the wrong page value, since nothing checks it.
        /// </summary>
        public void set_TERMINALSTRIP_DIAGRAMPAGE(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x88c1L, index, pv);
        }

        public PropertyValue TERMINALSTRIP_DIAGRAMPAGE
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88c1L, value);
            }
        }

        public void set_TERMINALSTRIP_CONNECTIONDIAGRAMPAGE(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x88c2L, index, pv);
        }

        public PropertyValue TERMINALSTRIP_CONNECTIONDIAGRAMPAGE
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88c2L, value);
            }
        }

        public void set_TERMINALSTRIP_TERMINALLINEUPDIAGRAMPAGE(int index, PropertyValue pv)
        {
            this.setProp((AnyPropertyId) 0x88c3L, index, pv);
        }

        public PropertyValue TERMINALSTRIP_TERMINALLINEUPDIAGRAMPAGE
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88c3L, value);
            }
        }

        /// <summary>
        /// Writes TERMINALSTRIP_COUNTOFTERMINALMAINS at a position. For example, list[0] = pv calls
        /// setProp(0x88c4, 0, pv), the same id the named property below writes without an index.
        /// </summary>
        public PropertyValue this[int index]
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88c4L, index, value);
            }
        }

        public PropertyValue TERMINALSTRIP_COUNTOFTERMINALMAINS
        {
            set
            {
                this.setProp((AnyPropertyId) 0x88c4L, value);
            }
        }

        /// <summary>
        /// When disposing is true, ReleaseManaged runs and base.Dispose(true) follows in a finally,
        /// so the base disposes even if the release throws. When it is false, ReleaseUnmanaged and
        /// base.Dispose(false) pair up the same way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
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
                    this.ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
