/*
 * Exposes an interaction that reports itself as the insert kind and returns the items it inserted.
 * Both item getters read from whichever native handle is set, trying m_pBaseInteraction before
 * m_pInteractionProxy. They pass the result of Insert.GetInsertedItems to a Util conversion, and
 * return null when neither handle is set. Disposal adds no cleanup of its own and forwards to the
 * base class.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.EServices.Ged {
    // Insert* interactions -----------------------------------------
    public class InsertInteraction : Interaction {
        public InsertInteraction() {
        }

        /// <summary>
        /// Fixed at true and marshaled as a one-byte bool, so callers testing the flag treat this
        /// class as the insert kind; IsSelectionInteraction below is fixed at false.
        /// </summary>
        public override bool IsInsertInteraction {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return true;
            }
        }
        public override bool IsSelectionInteraction {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return false;
            }
        }

        /// <summary>
        /// Hidden from editors and marked obsolete; it reads the same inserted items as
        /// InsertedItems but converts them to Placement objects instead of StorableObject.
        /// </summary>
        [
            EditorBrowsable(EditorBrowsableState.Never),
            Obsolete("This property has been deprecated. Please use InsertedItems instead."),
        ]
        public virtual unsafe Placement[] InsertedPlacements {
            get {
                Placement[] placements = null;
                // The proxy is consulted only when there is no base handle; if both are null the
                // getter returns null, not an empty array.
                if (m_pBaseInteraction != null) {
                    placements = Util.GetPlacements(Insert.GetInsertedItems(m_pBaseInteraction));
                } else if (m_pInteractionProxy != null) {
                    placements = Util.GetPlacements(Insert.GetInsertedItems(m_pInteractionProxy));
                }
                return placements;
            }
        }

        /// <summary>
        /// Uses the same handle order and null result as InsertedPlacements, converting through
        /// Util.GetStorableObjects.
        /// </summary>
        public virtual unsafe StorableObject[] InsertedItems {
            get {
                StorableObject[] items = null;
                if (m_pBaseInteraction != null) {
                    items = Util.GetStorableObjects(Insert.GetInsertedItems(m_pBaseInteraction));
                } else if (m_pInteractionProxy != null) {
                    items = Util.GetStorableObjects(Insert.GetInsertedItems(m_pInteractionProxy));
                }
                return items;
            }
        }

        /// <summary>
        /// The attribute lets this method handle corrupted-state exceptions. Both branches run
        /// nothing before their finally blocks, so disposal comes down to calling base.Dispose with
        /// the same flag.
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
