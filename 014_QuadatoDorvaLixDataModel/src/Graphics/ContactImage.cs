using Quadato.DorvaLix.Base;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.Graphics
{
    /// <summary>Class for quality indication of the device functions.</summary>
    public class ContactImage : GraphicalPlacement
    {
        /// <summary>
        /// Set only through setParent; stays null until the owner function is attached, and
        /// getParent then leaves its output handle untouched.
        /// </summary>
        private Function m_pParentFunction;

        /// <summary>Heir Class ContactImage</summary>
        protected internal enum DMClassId
        {
            InternalTypeId = 100,
        }

        /// <summary>
        /// The native contact image handle is accepted as the visible instance handle of the
        /// placement base.
        /// </summary>
        private protected unsafe ContactImage(DMContactImageHandle* handle)
          : base((DmgVisibleInstanceHandle*) handle)
        {
        }

        /// <summary>
        /// Default constructor for internal use only. Instantiation of ContactImage from developers code is being
        /// actively discouraged!
        /// </summary>
        public unsafe ContactImage()
          : base(null)
        {
        }

        /// <summary>
        /// Stores the reference only; no ownership is taken, and the function is not disposed with
        /// this object.
        /// </summary>
        internal void setParent(Function pParentFunction)
        {
            this.m_pParentFunction = pParentFunction;
        }

        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // Same conversion pattern as GraphicalPlacement, but through this class's own
            // converter so the stored handle has the contact image type.
            this.useHandle(Module1.ojk(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return Module1.unb();
        }

        /// <summary>
        /// Creates the native storable object of the given type id into the caller-provided result
        /// handle.
        /// </summary>
        private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
        {
            Module1.stk(result, nId);
        }

        /// <summary>
        /// Fills the caller's handle from the parent function when one is set.
        /// </summary>
        private unsafe void getParent(DMFunctionHandle* hParent)
        {
            if (this.m_pParentFunction != null)
                Module1.afjs(hParent, this.m_pParentFunction.getHandle());
            // The validity assert runs even when no parent was set, so with a null parent it
            // checks whatever the caller passed in.
            Module1.API_ASSERT_VALID((BaseHandle*)hParent);
        }

        /// <summary>
        /// Cleanup order matches the other data model classes: own managed state first, then the
        /// base in finally.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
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
                    this.DisposeUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }

        /// <summary>
        /// Nested holder for enums so they are reached as ContactImage.Enums.X.
        /// </summary>
        public class Enums
        {
            /// <summary>The types of display symbol contact.</summary>
            public enum ContactImageType
            {
                /// <summary>The type of contact is not determined.</summary>
                None,
                /// <summary>The symbol is in the way.</summary>
                InPath,
                /// <summary>The symbol is placed on the device.</summary>
                OnComponent,
            }

            /// <summary>Mask display symbol contact.</summary>
            [Flags]
            public enum DisplayMaskType
            {
                /// <summary>Undefined display.</summary>
                Undefined = 0,
                /// <summary>Pairs of binding objects shall be considered in arrears in a sub-diagram.</summary>
                UserSettings = 1,
                /// <summary>Pairs of binding objects shall be considered vertically adjacent.</summary>
                ShowVertical = 2,
                /// <summary>Pair associated objects are displayed on the upper or right edge of the character.</summary>
                ShowFirstArticleUpper = 4,
                /// <summary>Pair of binding objects are displayed for the second type on a dedicated top or right edge of the character.</summary>
                ShowSecondTypeUpper = 8,
                /// <summary>The symbol is placed on the device.</summary>
                ShowOnComponent = 16,
                /// <summary>Pairs of objects QVW rotation through 90 degrees.</summary>
                RotateQVW = 32,
                /// <summary>Bitmap (picture, drawing) is created, which briefly shows the interconnection of all quiescent pairs of objects.</summary>
                ShowAllQVW = 64,
                /// <summary>Bitmap (picture, drawing) is created, which briefly shows the interconnection of all non-quiescent pairs associated objects.</summary>
                ShowOwnQVW = 128,
                /// <summary>Use the symbols.</summary>
                ShowSymbols = 256,
                /// <summary>Swap the pair of objects.</summary>
                SwapQVWVariant = 512,
                /// <summary>Bit for further display of the contact.</summary>
                ShowACLines = 1024,
                /// <summary>Art associated with objects will be displayed in the table.</summary>
                ShowAsTable = 2048,
                /// <summary>Use a different table.</summary>
                UseVariableTable = 4096,
                /// <summary>Pairs of objects bound apart for marking.</summary>
                MarkQVW = 8192,
                /// <summary>Do not show a property object from the left pair.</summary>
                ShowNoLeftProperty = 16384,
                /// <summary>Do not show a property object from the right pair.</summary>
                ShowNoRightProperty = 32768,
                /// <summary>Summarize text outside the text frame in the limits.</summary>
                ShrinkText = 65536,
                /// <summary>Rotate at an angle of 90 degrees.</summary>
                Rotate90 = 131072,
                /// <summary>Rotate at an angle of 180 degrees.</summary>
                Rotate180 = 262144,
                /// <summary>Display the first article binding on the lower left edge pair.</summary>
                ShowFirstArticle_Lower = 524288,
                /// <summary>Display the first type of pairs of objects associated with the upper or right edge.</summary>
                ShowFirstTypeUpper = 1048576,
                /// <summary>Pairs display the type of binding on the lower or left edge of the character.</summary>
                ShowFirstTypeLower = 2097152,
                /// <summary>Pair associated objects are displayed for the first type of the upper or right edge of the character.</summary>
                ShowSecondArticleUpper = 4194304,
                /// <summary>SPair of binding objects are displayed for the second type of the lower or left edge of the symbol.</summary>
                ShowSecondArticleLower = 8388608,
                /// <summary>Pairs of objects bound display data in the lower or left edge of the character.</summary>
                ShowSecondTypeLower = 16777216,
                /// <summary>The second type of pairs of objects bound items are shown in lower or left edge of the symbol.</summary>
                ShowEmbeddedFrom = 33554432,
            }
        }
    }
}
