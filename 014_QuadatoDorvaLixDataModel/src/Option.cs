/*
 * Wraps a native option handle as an OptionBase and gives it a typed property list. The handle
 * constructor casts a DMOptionHandle down to the base handle type. The public constructor is
 * marked obsolete, and its message points callers to the OptionGroup and Project factory methods
 * instead. setHandle, createStorableObject and getStaticTypeId all go through DMOptionHandle.
 * Properties and createPropertyList share the inherited properties field, so the list is created
 * once per object. Dispose runs local cleanup before base cleanup on both paths.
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
    /// Represents an QUADATO data model option
    /// </summary>	
    public class Option : OptionBase
    {
        #region Constructors

        /// <override></override>
        private protected unsafe Option(DMOptionHandle* handle) : base((DMOptionBaseHandle*)handle)
        { }

        /// <overloads />
        [Obsolete("This constructor was deprecated. Please use OptionGroup.AddOption, OptionGroup.GetOptionByName or Project.AddOption")]
        public Option() : base() { }
        #endregion

        /// <summary>
        /// Empty: an Option keeps no fields of its own, so explicit disposal only does real work in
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
        public OptionPropertyList Properties
        {
            get
            {
                // properties is the cache shared with createPropertyList and stays null until the
                // first read.
                UniversalPropertyList pList = properties;
                if (pList == null)
                {
                    // First read: createPropertyList both stores the new list and returns it.
                    return (OptionPropertyList)createPropertyList();
                }
                // The cast to OptionPropertyList throws InvalidCastException if properties holds a
                // list of another type.
                return (OptionPropertyList)pList;
            }
        }
        #endregion Properties

        /// <override></override>
        internal override unsafe void setHandle(BaseHandle* handle)
        {
            // DMOptionHandle.FromBase converts the generic pointer before useHandle binds it to
            // this object.
            this.useHandle(DMOptionHandle.FromBase(handle));
        }

        /// <summary />
        new internal static ushort getStaticTypeId()
        { return DMOptionHandle.GetStaticTypeId(); }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            // The native handle type creates the object for nId and writes its handle into result.
            DMOptionHandle.CreateObject(result, nId);
        }

        /// <override></override>
        private protected override UniversalPropertyList createPropertyList()
        {
            OptionPropertyList result = new OptionPropertyList(this);
            // Caching here makes every later Properties read return this same instance.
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
                    // In finally, so the base class is disposed even when Destruct throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Finalizer path, taken when Dispose(true) was never called.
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
            /// Type id for Option; it differs from the ids of OptionBase, OptionGroup and
            /// OptionFragment in these files.
            /// </summary>
            InternalTypeId = 139
        }
    }
}
