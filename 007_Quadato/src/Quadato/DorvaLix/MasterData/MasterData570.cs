/*
 * Declares five kinds of parts-database record: accessory lists, accessory placements, addresses,
 * connection point info and constructions, each a thin subclass of MDPartsDatabaseItem. Each binds
 * its native handle the same way as the base and builds the same MDPartsDatabaseItemPropertyList,
 * so the inherited Properties getter and its transaction hooks work unchanged. Each also follows
 * the base's two-stage Dispose. Four of them carry a position array field, while the address class
 * instead adds an internal parameterless constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.SymbolStore;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using Quadato.DorvaLix.AF;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel;


namespace Quadato.DorvaLix.MasterData
{
    /// <summary>
    /// Accessory list record; its position entries are held in m_aAccessoryListPosition.
    /// </summary>
    public class MDAccessoryList : MDPartsDatabaseItem
    {
        /// <summary>
        /// Returns the base value unchanged; every subclass here overrides it with this same body.
        /// </summary>
        internal override MDPartsDatabaseItem.Enums.Type Type
        {
            get
            {
                return base.Type;
            }
        }

        /// <summary>
        /// Same binding as the base: the handle passes through Module1.ily and the result goes to
        /// useHandle.
        /// </summary>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            useHandle(Module1.ily(handle));
        }

        /// <summary>
        /// Wraps an existing native part handle; the database reference stays null because this
        /// path never sets it.
        /// </summary>
        private protected unsafe MDAccessoryList(DMPartHandle* handle) : base(handle)
        {
        }

        /// <summary>
        /// Must produce an MDPartsDatabaseItemPropertyList, since the inherited Properties getter
        /// casts m_propertyList to that type; any other list type would make that cast throw.
        /// </summary>
        private protected override PropertiesAndHandleObjectPropertyList createPropertyList()
        {
            MDPartsDatabaseItemPropertyList propertyList = new MDPartsDatabaseItemPropertyList(this);
            m_propertyList = propertyList;
            return propertyList;
        }

        /// <summary>
        /// Runs managed or unmanaged cleanup, then base.Dispose with the same flag in a finally
        /// block, so the base step always runs.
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
                    base.Dispose(disposing);
                }
                return;
            }
            try
            {
                this.DisposeUnmanaged();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Hides the base class's DMClassId with a same-named enum holding the same value.
        /// </summary>
        protected internal enum DMClassId
        {
            InternalTypeId = 0x00000085
        }

        /// <summary>
        /// Null until assigned; it is internal, so only code in this assembly can fill it.
        /// </summary>
        internal MDAccessoryListPosition[] m_aAccessoryListPosition;

        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }
    } // end of class MDAccessoryList

    /// <summary>
    /// Accessory placement record, shaped like MDAccessoryList but with its own position array.
    /// </summary>
    public class MDAccessoryPlacement : MDPartsDatabaseItem
    {
        internal override MDPartsDatabaseItem.Enums.Type Type
        {
            get
            {
                return base.Type;
            }
        }

        internal override unsafe void setHandle(BaseHandle* handle)
        {
            useHandle(Module1.ily(handle));
        }

        /// <summary>
        /// Handle constructor, which leaves the database reference null, as in the other
        /// subclasses.
        /// </summary>
        private protected unsafe MDAccessoryPlacement(DMPartHandle* handle) : base(handle)
        {
        }

        private protected override PropertiesAndHandleObjectPropertyList createPropertyList()
        {
            MDPartsDatabaseItemPropertyList propertyList = new MDPartsDatabaseItemPropertyList(this);
            m_propertyList = propertyList;
            return propertyList;
        }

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
                    base.Dispose(disposing);
                }
                return;
            }
            try
            {
                this.DisposeUnmanaged();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        protected internal enum DMClassId
        {
            InternalTypeId = 0x00000085
        }

        /// <summary>
        /// Null until assigned by code in this assembly.
        /// </summary>
        internal MDAccessoryPlacementPosition[] m_aAccessoryPlacementPosition;

        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }
    }

    //Address
    public class MDAddress : MDPartsDatabaseItem
    {
        internal override MDPartsDatabaseItem.Enums.Type Type
        {
            get
            {
                return base.Type;
            }
        }

        internal override unsafe void setHandle(BaseHandle* handle)
        {
            useHandle(Module1.ily(handle));
        }

        /// <summary>
        /// Passes a null database; the cast selects the MDPartsDatabase overload of the base
        /// constructor rather than the handle overload.
        /// </summary>
        internal MDAddress() : base((MDPartsDatabase)null)
        {
        }

        private protected unsafe MDAddress(DMPartHandle* handle) : base(handle)
        {
        }

        private protected override PropertiesAndHandleObjectPropertyList createPropertyList()
        {
            MDPartsDatabaseItemPropertyList propertyList = new MDPartsDatabaseItemPropertyList(this);
            m_propertyList = propertyList;
            return propertyList;
        }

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
                    base.Dispose(disposing);
                }
                return;
            }
            try
            {
                this.DisposeUnmanaged();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        protected internal enum DMClassId
        {
            InternalTypeId = 0x00000085
        }

        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }
    }


    //Class representing MDConnectionPointInfo, is the container for ConnectionPoints
    public class MDConnectionPointInfo : MDPartsDatabaseItem
    {
        /// <summary>
        /// Returns the base value unchanged, like the other subclasses.
        /// </summary>
        internal override MDPartsDatabaseItem.Enums.Type Type
        {
            get
            {
                return base.Type;
            }
        }

        internal override unsafe void setHandle(BaseHandle* handle)
        {
            useHandle(Module1.ily(handle));
        }

        private protected unsafe MDConnectionPointInfo(DMPartHandle* handle) : base(handle)
        {
        }

        private protected override PropertiesAndHandleObjectPropertyList createPropertyList()
        {
            MDPartsDatabaseItemPropertyList propertyList = new MDPartsDatabaseItemPropertyList(this);
            m_propertyList = propertyList;
            return propertyList;
        }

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
                    base.Dispose(disposing);
                }
                return;
            }
            try
            {
                this.DisposeUnmanaged();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        protected internal enum DMClassId
        {
            InternalTypeId = 0x00000085
        }

        /// <summary>
        /// Holds this container's connection point positions; null until assigned.
        /// </summary>
        internal MDConnectionPointPosition[] m_aConnectionPointPosition;

        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }
    }


    /// <summary>
    /// Construction record; it carries drilling positions in m_aDrillingPosition.
    /// </summary>
    public class MDConstruction : MDPartsDatabaseItem
    {
        internal override MDPartsDatabaseItem.Enums.Type Type
        {
            get
            {
                return base.Type;
            }
        }

        internal override unsafe void setHandle(BaseHandle* handle)
        {
            useHandle(Module1.ily(handle));
        }

        private protected unsafe MDConstruction(DMPartHandle* handle) : base(handle)
        {
        }

        private protected override PropertiesAndHandleObjectPropertyList createPropertyList()
        {
            MDPartsDatabaseItemPropertyList propertyList = new MDPartsDatabaseItemPropertyList(this);
            m_propertyList = propertyList;
            return propertyList;
        }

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
                    base.Dispose(disposing);
                }
                return;
            }
            try
            {
                this.DisposeUnmanaged();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        protected internal enum DMClassId
        {
            InternalTypeId = 0x00000085
        }

        /// <summary>
        /// Null until assigned; it is internal, so only code in this assembly can fill it.
        /// </summary>
        internal MDDrillingPosition[] m_aDrillingPosition;

        private void DisposeManaged()
        {
        }

        private void DisposeUnmanaged()
        {
        }
    }
}
