/*
 * Wraps a frame handle as a DocumentBase that also remembers the Page it was created for. The
 * handle constructor passes the pointer to the base class, and setHandle converts a generic handle
 * through PlotFrameHandle. createStorableObject builds a default unmanaged object through
 * FrameHandle. The Page getter uses the base class answer and falls back to the stored parent page
 * only when that answer is null.
 */
using Quadato.DorvaLix.DataModel.Internal;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.MasterData
{
    public class PlotFrame : DocumentBase
    {
        protected internal enum DMClassId
        {
            InternalTypeId = 21
        }

        private Page m_pParentPage;

        public unsafe PlotFrame()
            : base((DmgDocumentHandle*)null)
        {
        }

        private protected unsafe PlotFrame(FrameHandle* handle)
            : base((DmgDocumentHandle*)handle)
        {
        }

        /// <summary>
        /// Runs the handle constructor first and then records the parent page. If the body throws,
        /// the finally block disposes the partly built object, and the exception still reaches the
        /// caller.
        /// </summary>
        internal unsafe PlotFrame(FrameHandle* handle, Page pPage)
            : this(handle)
        {
            bool succeeded = false;
            try
            {
                m_pParentPage = pPage;
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    Dispose();
                }
            }
        }

        /// <summary>
        /// Forwards the disposing flag to DocumentBase unchanged.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                base.Dispose(true);
                return;
            }
            base.Dispose(false);
        }

        unsafe internal override void setHandle(BaseHandle* handle)
        {
            useHandle(PlotFrameHandle.getDMObject(handle, 144u));
        }

        internal static ushort getStaticTypeId()
        {
            return PlotFrameHandle.getTypeId();
        }

        unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
        {
            FrameHandle.instantiateDefaultUnmanaged(result, nId);
        }

        private protected override UniversalPropertyList createPropertyList()
        {
            properties = new PlotFramePropertyList(this);
            return properties;
        }

        /// <summary>
        /// Builds the list on the first read. createPropertyList stores it in the inherited
        /// properties field, so later reads return the same instance.
        /// </summary>
        public PlotFramePropertyList Properties
        {
            get
            {
                UniversalPropertyList universalPropertyList = properties;
                UniversalPropertyList result;
                if (universalPropertyList != null)
                {
                    result = universalPropertyList;
                }
                else
                {
                    result = createPropertyList();
                }
                return (PlotFramePropertyList)result;
            }
        }

        /// <summary>
        /// Returns m_pParentPage only when the base class returns null.
        /// </summary>
        public override Page Page
        {
            get
            {
                Page result = base.Page;
                if (result != null)
                {
                    return result;
                }
                return m_pParentPage;
            }
        }
    }
}
