/*
 * Common base for the option classes Option, OptionFragment and OptionGroup, all of which derive
 * from it. It binds a DMOptionBaseHandle and exposes an OptionBasePropertyList through the same
 * lazy cache pattern that the derived classes use. Its public constructor is obsolete, and its
 * message points callers to the derived types. Unlike those derived types, it does not override
 * createStorableObject, so creating a stored object falls back to the StorableObject version.
 */
using System;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.AF;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;


namespace Quadato.DorvaLix.DataModel
{
    /// <summary>
    /// Base class for the QUADATO data model option objects
    /// </summary>	
    public class OptionBase : StorableObject
    {
        #region Constructors

        /// <override></override>
        private protected unsafe OptionBase(DMOptionBaseHandle* handle) : base((BaseHandle*)handle)
        { }

        /// <overloads />
        [Obsolete("This constructor was deprecated. Please create derived objects (Option, OptionFragment, OptionGroup)")]
        public unsafe OptionBase() : base(null) { }
        #endregion

        /// <summary>
        /// Empty: no fields of its own, so explicit disposal only does real work in
        /// base.Dispose(true).
        /// </summary>
        private void Destruct()
        { }

        private void DestructOnFinalize()
        { }

        #region Properties

        /// <summary>
        /// Properties of the option object.
        /// </summary>
        public OptionBasePropertyList Properties
        {
            get
            {
                // properties is the cache that createPropertyList fills; a derived class that
                // overrides createPropertyList fills it with its own list type.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // First read builds the list and stores it, so later reads reuse it.
                    return (OptionBasePropertyList)createPropertyList();
                }
                // Throws InvalidCastException if the cached list is not an OptionBasePropertyList.
                return (OptionBasePropertyList)pList;
            }
        }
        #endregion Properties

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // Narrows the BaseHandle pointer to DMOptionBaseHandle before binding it.
            this.useHandle(DMOptionBaseHandle.FromBase(handle));
        }

        /// <summary />
        new internal static ushort getStaticTypeId()
        { return DMOptionBaseHandle.GetStaticTypeId(); }

        /// <override></override>
        private protected override UniversalPropertyList createPropertyList()
        {
            // Called through the virtual createPropertyList, so a derived class that overrides it
            // replaces this list type.
            OptionBasePropertyList result = new OptionBasePropertyList(this);
            // Storing the list here is what lets the Properties getter skip this method on later
            // reads.
            properties = result;
            return result;
        }

        /// <summary />
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destruct();
                }
                finally
                {
                    // In finally, so the StorableObject cleanup runs even if Destruct throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Finalizer path; local teardown first, then base.Dispose(false).
                    DestructOnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>Internal type identifier
        /// </summary>
        protected internal enum DMClassId
        {
            /// <summary>
            /// Type id for the option base class, distinct from its three derived option types.
            /// </summary>
            InternalTypeId = 137
        }
    }
}
