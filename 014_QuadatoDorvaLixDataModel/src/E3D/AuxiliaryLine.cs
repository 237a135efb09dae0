using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D;

/// <summary>
/// Wraps a native object in a Placement3D subclass. The constructor hands its native handle to the
/// base as a function handle. setHandle converts an incoming base handle through a native helper
/// before useHandle takes it, and createStorableObject asks the native layer to build an object for
/// a given type id. Properties creates its typed list on first use and keeps it in the inherited
/// properties field.
/// </summary>
public class AuxiliaryLine : Placement3D
{
    protected internal enum DMClassId
    {
        /// <summary>
        /// Filters.Type.FindTypeId reads this value by reflection through the names DMClassId and
        /// InternalTypeId, so both names must stay unchanged.
        /// </summary>
        InternalTypeId = 187
    }

    private protected unsafe AuxiliaryLine(DMCabSegmentHandle* handle)
        : base((DMFunction3DHandle*)handle)
    {
    }

    private void ReleaseManaged()
    {
    }

    private void ReleaseUnmanaged()
    {
    }

    public AuxiliaryLinePropertyList Properties
    {
        get
        {
            // The cast through object gives null while properties is unset. A non-null value of
            // another list type would throw InvalidCastException.
            AuxiliaryLinePropertyList propertyList = (AuxiliaryLinePropertyList)(object)properties;
            if (propertyList == null)
            {
                // createPropertyList also assigns the new list to properties, so later reads reuse
                // the same instance.
                propertyList = (AuxiliaryLinePropertyList)(object)createPropertyList();
            }

            return propertyList;
        }
    }

    internal override unsafe void setHandle(BaseHandle* handle)
    {
        useHandle(Module.ogr(handle, 144u));
    }

    internal static ushort getStaticTypeId()
    {
        return Module.uox();
    }

    private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
    {
        Module.rzp(result, nId);
    }

    private protected override UniversalPropertyList createPropertyList()
    {
        return properties = new AuxiliaryLinePropertyList(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Each branch runs this class's release step first and calls base.Dispose in finally. The
        // base cleanup therefore still happens if the release step throws.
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
