/*
 * Wraps a native object in a Function3D subclass that can also be built empty through the public
 * constructor. The typed handle is narrowed to the base handle type on construction. setHandle and
 * createStorableObject delegate to native helpers, and Properties builds a typed property list
 * once and then reuses it.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D;

public class Component : Function3D
{
    protected internal new enum DMClassId
    {
        /// <summary>
        /// Hides the base DMClassId, so Filters.Type.FindTypeId resolves Component to 180.
        /// </summary>
        InternalTypeId = 180
    }

    private protected unsafe Component(DMCabComponentHandle* handle)
        : base((DMCabBaseHandle*)handle)
    {
    }

    /// <summary>
    /// Starts with a null handle; a native object is attached only by a later call.
    /// </summary>
    public unsafe Component()
        : base((DMCabBaseHandle*)null)
    {
    }

    private void ReleaseManaged()
    {
    }

    private void ReleaseUnmanaged()
    {
    }

    public ComponentPropertyList Properties
    {
        get
        {
            // Returns the cached list when one exists. Otherwise createPropertyList creates one
            // and stores it in properties.
            ComponentPropertyList propertyList = (ComponentPropertyList)(object)properties;
            if (propertyList == null)
            {
                propertyList = (ComponentPropertyList)(object)createPropertyList();
            }

            return propertyList;
        }
    }

    internal override unsafe void setHandle(BaseHandle* handle)
    {
        useHandle(Module.rjw(handle, 144u));
    }

    internal static ushort getStaticTypeId()
    {
        return Module.umr();
    }

    private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
    {
        // nId chooses which native type is created into result.
        Module.yfx(result, nId);
    }

    private protected override UniversalPropertyList createPropertyList()
    {
        return properties = new ComponentPropertyList(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both branches release this class first and then call base.Dispose with the same flag
        // inside finally.
        if (disposing)
        {
            try
            {
                ReleaseManaged();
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
                ReleaseUnmanaged();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
