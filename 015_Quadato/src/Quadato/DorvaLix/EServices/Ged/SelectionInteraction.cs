/*
 * Marks an interaction as the selection kind by reporting false for IsInsertInteraction and true
 * for IsSelectionInteraction, the reverse of InsertInteraction. It adds no state or item access of
 * its own, and disposal only forwards to the base class.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.EServices.Ged {
    // Selection* interactions --------------------------------------
    public class SelectionInteraction : Interaction {
        public SelectionInteraction() {
        }

        public override bool IsInsertInteraction {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return false;
            }
        }
        public override bool IsSelectionInteraction {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return true;
            }
        }

        /// <summary>
        /// Whether disposing is true or false, the finally block passes the flag unchanged to
        /// base.Dispose.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    ;
                } finally {
                    base.Dispose(disposing);
                }
            } else {
                try {
                    ;
                } finally {
                    base.Dispose(disposing);
                }
            }
        }
    }
}
