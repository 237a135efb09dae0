/*
 * Wraps a native block placement. A native object comes either from an existing handle converted
 * in setHandle or from a new one made in createStorableObject, and block properties are read
 * through a lazily built, cached list. BreakUp without arguments simply forwards to the overload
 * that takes a flag, passing false. The public constructor starts the wrapper with a null handle.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Graphics;

namespace Quadato.DorvaLix.DataModel
{
    public partial class Block : Placement
    {
        public BlockPropertyList Properties
        {
            get
            {
                // A null field means no list exists yet, so createPropertyList builds one and
                // caches it.
                var properties = this.properties;
                UniversalPropertyList universalPropertyList;
                if (properties == null)
                {
                    universalPropertyList = this.createPropertyList();
                }
                else
                {
                    universalPropertyList = properties;
                }
                return (BlockPropertyList)universalPropertyList;
            }
        }
        public Placement[] BreakUp()
        {
            // Returns whatever the flagged overload returns for false.
            return this.BreakUp(false);
        }
        internal unsafe override void setHandle(BaseHandle* handle)
        {
            this.useHandle(NativeMethods.ToBlockHandle(handle, 144u));
        }
        internal static ushort getStaticTypeId()
        {
            return NativeMethods.GetBlockTypeId();
        }
        private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
        {
            // Fills result with a new native block handle for the given nId.
            NativeMethods.CreateBlockHandle(result, nId);
        }
        private protected override UniversalPropertyList createPropertyList()
        {
            BlockPropertyList blockPropertyList = new BlockPropertyList(this);
            // Storing the list here makes every later Properties read return this same instance.
            this.properties = blockPropertyList;
            return blockPropertyList;
        }
        /// <summary>
        /// The typed block handle is passed to Placement as an instance handle.
        /// </summary>
        private protected unsafe Block(DmgBaseReferenceHandle* handle) : base((DmgInstanceHandle*)handle)
        {
        }
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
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
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        protected internal enum DMClassId
        {
            InternalTypeId = 144
        }
        /// <summary>
        /// Starts without a native handle, since a null pointer is passed to the base.
        /// </summary>
        public unsafe Block() : base((DmgInstanceHandle*)0)
        {
        }
    }
}
