/*
 * Wraps a native object in a Function3D subclass. The public constructor starts with no native
 * handle, and Create or CreateTransient supply the object afterwards. All four creation overloads
 * forward to Create_Internal. They differ only in the transient flag and in whether a macro
 * variant and extra placements are passed. setHandle runs an incoming handle through a native
 * conversion before useHandle, and Properties builds and caches a typed property list on first
 * access.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D;

public partial class Cabinet : Function3D
{
    protected internal new enum DMClassId
    {
        /// <summary>
        /// The name new hides the base class's DMClassId, so reflection on Cabinet finds 179 rather
        /// than the Function3D value.
        /// </summary>
        InternalTypeId = 179
    }

    private protected unsafe Cabinet(DMCabBaseHandle* handle)
        : base(handle)
    {
    }

    /// <summary>
    /// Passes a null handle to the base, so this instance has no native object until a later call
    /// attaches one.
    /// </summary>
    public unsafe Cabinet()
        : base((DMCabBaseHandle*)null)
    {
    }

    private void ReleaseManaged()
    {
    }

    private void ReleaseUnmanaged()
    {
    }

    public CabinetPropertyList Properties
    {
        get
        {
            // The cast through object is null until a list exists. On that first access,
            // createPropertyList builds the list and stores it for later reads.
            CabinetPropertyList propertyList = (CabinetPropertyList)(object)properties;
            if (propertyList == null)
            {
                propertyList = (CabinetPropertyList)(object)createPropertyList();
            }

            return propertyList;
        }
    }

    public void Create(Project oProject, string strPartNr, string strVariant, int nMacroVariant, List<Placement3D> listOfAdditionalPlacements)
    {
        // Identical to CreateTransient except that it passes bTransient: false.
        Create_Internal(oProject, strPartNr, strVariant, nMacroVariant, bTransient: false, listOfAdditionalPlacements);
    }

    public unsafe void Create(Project oProject, string strArticleNr, string strVariant)
    {
        // This short form passes no macro variant and null for the extra placements, leaving those
        // cases to Create_Internal.
        Create_Internal(oProject, strArticleNr, strVariant, false, null);
    }

    public void CreateTransient(Project oProject, string strPartNr, string strVariant, int nMacroVariant, List<Placement3D> listOfAdditionalPlacements)
    {
        Create_Internal(oProject, strPartNr, strVariant, nMacroVariant, bTransient: true, listOfAdditionalPlacements);
    }

    public unsafe void CreateTransient(Project oProject, string strArticleNr, string strVariant)
    {
        // Same as the short Create overload but with the transient flag set to true.
        Create_Internal(oProject, strArticleNr, strVariant, true, null);
    }

    internal override unsafe void setHandle(BaseHandle* handle)
    {
        useHandle(Module.rjm(handle, 144u));
    }

    internal static ushort getStaticTypeId()
    {
        return Module.unx();
    }

    private protected override UniversalPropertyList createPropertyList()
    {
        return properties = new CabinetPropertyList(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // The release step runs before base.Dispose, and the finally block guarantees the base
        // cleanup even if the release step throws.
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
