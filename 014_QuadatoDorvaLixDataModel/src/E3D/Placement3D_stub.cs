/*
 * Wraps a native 3D function handle as a storable placement object. The connection-point and
 * property-placement members call checkFunction first and then forward to the Function held in
 * m_pFunction, so that field must be usable once checkFunction returns. The property list is
 * created lazily and cached in the inherited properties field. Disposal releases this object's
 * resources before the base class disposes, on both paths.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel.E3D
{
public partial class Placement3D : StorableObject
{
    /// <summary>
    /// Native cache pointer; the public constructor sets it to null, and the handle constructor
    /// leaves it at its default null.
    /// </summary>
    protected unsafe InternalMateContainer* m_pMateCache;
    private Function m_pFunction;
    private DorvaLix.DataModel.Graphics.GraphicalLayer m_pLayer;

    private protected unsafe Placement3D(DMFunction3DHandle* handle)
      : base((BaseHandle*) handle)
    {
    }

    public unsafe Placement3D()
      : base((BaseHandle*) null)
    {
      this.m_pMateCache = null;
      this.m_pLayer = null;
    }

    /// <summary>
    /// Creates and caches the list on first read; later reads return the cached list.
    /// </summary>
    public Placement3DPropertyList Properties
    {
      get
      {
        return (Placement3DPropertyList) (this.properties ?? this.createPropertyList());
      }
    }

    public bool UseLocalPropertyPlacements
    {
      // MarshalAs U1 makes the bool cross the native boundary as a single byte.
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        this.checkFunction();
        return this.m_pFunction.UseLocalPropertyPlacements;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this.checkFunction();
        this.m_pFunction.UseLocalPropertyPlacements = value;
      }
    }

    public SymbolReference.PropertyPlacementsSchemasList PropertyPlacementsSchemas
    {
      get
      {
        this.checkFunction();
        return this.m_pFunction.PropertyPlacementsSchemas;
      }
    }

    public ConnectionPointPosition[] ConnectionPointPositions
    {
      get
      {
        this.checkFunction();
        return this.m_pFunction.ConnectionPointPositions;
      }
    }

    public void StoreConnectionPointPosition(
      ConnectionPointPosition pConnectionPointPosition,
      short iIndex)
    {
      this.checkFunction();
      this.m_pFunction.StoreConnectionPointPosition(pConnectionPointPosition, iIndex);
    }

    public void RemoveConnectionPointPosition(short iIndex)
    {
      this.checkFunction();
      this.m_pFunction.RemoveConnectionPointPosition(iIndex);
    }

    public bool AreConnectionPointPositionsLocal
    {
      [return: MarshalAs(UnmanagedType.U1)] get
      {
        this.checkFunction();
        return this.m_pFunction.AreConnectionPointPositionsLocal;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        this.checkFunction();
        this.m_pFunction.AreConnectionPointPositionsLocal = value;
      }
    }

    public ConnectionPointPosition AddConnectionPointPosition()
    {
      this.checkFunction();
      return this.m_pFunction.AddConnectionPointPosition();
    }

    /// <summary>
    /// Returns a new CornersClass on each access; that instance reads the bounding box only when a
    /// corner is requested.
    /// </summary>
    public Placement3D.CornersClass Corners => new Placement3D.CornersClass(this);

    /// <summary>
    /// Lets derived types reach the wrapped Function after the same checkFunction call the public
    /// members make.
    /// </summary>
    private protected Function getInternalFunctionWrapper()
    {
      this.checkFunction();
      return this.m_pFunction;
    }

    /// <summary>
    /// Accepts a generic handle by casting it to the 3D function type before use.
    /// </summary>
    internal override unsafe void setHandle(BaseHandle* handle)
    {
      this.useHandle(Module.DMFunction3D_cast(handle, 144U));
    }

    internal static ushort getStaticTypeId() => Module.DMFunction3D_getStaticTypeId();

    private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
    {
      Module.DMFunction3D_new(result, nId);
    }

    private protected override UniversalPropertyList createPropertyList()
    {
      Placement3DPropertyList placement3Dpropertylist = new Placement3DPropertyList(this);
      this.properties = placement3Dpropertylist;
      return placement3Dpropertylist;
    }

    /// <summary>
    /// Runs the base Dispose in finally, so the base releases its part even if releasing this
    /// object's resources throws; disposing true goes through DisposeResources, false calls
    /// ReleaseResources directly.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.DisposeResources();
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
          this.ReleaseResources();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }

    private void DisposeResources()
    {
      this.ReleaseResources();
    }
}
}
