/*
 * Wraps a native 3D function placement and gives it the naming and article behavior of
 * IFunctionBase and IArticleUser. Nearly every such member calls getInternalFunctionWrapper and
 * forwards to the matching member there. Reads and writes of names, name parts, articles, article
 * references, the fixed-device flag and the planning segment therefore go to that wrapper instead
 * of state kept in this class. Properties is the exception: it uses this class's own lazily
 * created Function3DPropertyList. The public constructor passes a null handle.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Graphics;

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Function3D : Placement3D, IArticleUser, IFunctionBase
    {
        public Function3DPropertyList Properties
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
                return (Function3DPropertyList)universalPropertyList;
            }
        }
        /// <summary>
        /// The getter and the setter each fetch the wrapper separately through
        /// getInternalFunctionWrapper.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return this.getInternalFunctionWrapper().Name;
            }
            set
            {
                this.getInternalFunctionWrapper().Name = value;
            }
        }
        public virtual string VisibleName
        {
            get
            {
                return this.getInternalFunctionWrapper().VisibleName;
            }
            set
            {
                this.getInternalFunctionWrapper().VisibleName = value;
            }
        }
        /// <summary>
        /// The setter hands the whole list to the wrapper; nothing is merged or copied here.
        /// </summary>
        public virtual FunctionBasePropertyList NameParts
        {
            get
            {
                return this.getInternalFunctionWrapper().NameParts;
            }
            set
            {
                this.getInternalFunctionWrapper().NameParts = value;
            }
        }
        public virtual bool IsNameEmpty
        {
            // U1 marshals the bool as a single byte for interop callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.getInternalFunctionWrapper().IsNameEmpty;
            }
        }
        public virtual FunctionBasePropertyList VisibleNameParts
        {
            get
            {
                return this.getInternalFunctionWrapper().VisibleNameParts;
            }
            set
            {
                this.getInternalFunctionWrapper().VisibleNameParts = value;
            }
        }
        /// <summary>
        /// Both article arrays come straight from the wrapper, and no filtering is done here.
        /// </summary>
        public virtual Article[] Articles
        {
            get
            {
                return this.getInternalFunctionWrapper().Articles;
            }
        }
        public virtual ArticleReference[] ArticleReferences
        {
            get
            {
                return this.getInternalFunctionWrapper().ArticleReferences;
            }
        }
        /// <summary>
        /// bClean is passed through unchanged.
        /// </summary>
        public virtual ArticleReference AddArticleReference(string strArticleNR, string strVariantNR, uint nCount, [MarshalAs(UnmanagedType.U1)] bool bClean)
        {
            return this.getInternalFunctionWrapper().AddArticleReference(strArticleNR, strVariantNR, nCount, bClean);
        }
        /// <summary>
        /// This overload and the one-argument overload call the wrapper's own overloads, so any
        /// default variant or count is set there, not here.
        /// </summary>
        public virtual ArticleReference AddArticleReference(string strArticleNR, string strVariantNR, uint nCount)
        {
            return this.getInternalFunctionWrapper().AddArticleReference(strArticleNR, strVariantNR, nCount);
        }
        public virtual ArticleReference AddArticleReference(string strArticleNR)
        {
            return this.getInternalFunctionWrapper().AddArticleReference(strArticleNR);
        }
        /// <summary>
        /// Removal goes to the wrapper just as adding does, so both act on the same place.
        /// </summary>
        public virtual void RemoveArticleReference(ArticleReference artRef)
        {
            this.getInternalFunctionWrapper().RemoveArticleReference(artRef);
        }
        public virtual bool CanHaveArticleData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.getInternalFunctionWrapper().CanHaveArticleData;
            }
        }
        /// <summary>
        /// Both the getter and the setter go to the wrapper; this class stores no flag of its own.
        /// </summary>
        public bool IsFixedDevice
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.getInternalFunctionWrapper().IsFixedDevice;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.getInternalFunctionWrapper().IsFixedDevice = value;
            }
        }
        /// <summary>
        /// Read-only here; the segment comes straight from the wrapper.
        /// </summary>
        public Planning.PlanningSegment PlanningSegment
        {
            get
            {
                return this.getInternalFunctionWrapper().PlanningSegment;
            }
        }
        internal unsafe override void setHandle(BaseHandle* handle)
        {
            // The base handle is converted to a 3D function handle, with 144u passed along, before
            // useHandle takes it.
            this.useHandle(NativeMethods.ToFunction3DHandle(handle, 144u));
        }
        internal static ushort getStaticTypeId()
        {
            return NativeMethods.GetFunction3DTypeId();
        }
        private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
        {
            // Fills result with a new native 3D function handle for the given nId.
            NativeMethods.CreateFunction3DHandle(result, nId);
        }
        private protected override UniversalPropertyList createPropertyList()
        {
            Function3DPropertyList function3DPropertyList = new Function3DPropertyList(this);
            this.properties = function3DPropertyList;
            return function3DPropertyList;
        }
        /// <summary>
        /// Takes the DMCabBaseHandle that Area passes in and hands it to Placement3D as a
        /// DMFunction3DHandle.
        /// </summary>
        private protected unsafe Function3D(DMCabBaseHandle* handle) : base((DMFunction3DHandle*)handle)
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
        /// <summary>
        /// Area hides this enum with its own value of 175.
        /// </summary>
        protected internal enum DMClassId
        {
            InternalTypeId = 172
        }
        /// <summary>
        /// Starts without a native handle, since a null pointer is passed to the base.
        /// </summary>
        public unsafe Function3D() : base((DMFunction3DHandle*)0)
        {
        }
    }
}
