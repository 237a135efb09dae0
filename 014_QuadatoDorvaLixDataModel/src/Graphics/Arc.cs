using System;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;
using Quadato.DorvaLix.DataModel.Internal;

using Quadato.DorvaLix.Base;

using System.Diagnostics.CodeAnalysis;

namespace Quadato.DorvaLix.DataModel.Graphics
{
/// <summary>
///  <para>Represents a circle, an ellipse or an arc.</para>
///  <para><h2>Usages examples</h2></para>
///  <para><h3>Example 1</h3></para>
///  <code>Graphics.cs,330</code>
///  <para><h3>Example 2</h3></para>
///  <para>This example create an instance of the Graphics.Arc class.</para>
///  <code sample>Graphics.cs,340</code>
/// </summary>
public partial class Arc : GraphicalPlacement
{
  /// <summary>
  /// The arc handle is passed to the base as the visible-instance handle it is cast to.
  /// </summary>
  private protected unsafe Arc(DmgArcHandle* handle)
    : base((DmgVisibleInstanceHandle*)handle)
  {
  }

/// <summary>
///  <para>Initializes a new instance of the Graphics.Arc class.</para>
///  <para>Create a new arc.</para>
/// </summary>
  public unsafe Arc()
    : base(null)
  {   
  }

  private void cleanup()
  {
  }

  private void cleanupUnmanaged()
  {
  }

/// <summary>
///  <para>Create a new arc or eliipse.</para>
/// </summary>
/// <param name="pntLocation">The coordinates of the arc bounding rectangle top-left corner.</param>
/// <param name="crdRadiusX">The X-radius (or width) of the arc.</param>
/// <param name="crdRadiusY">The Y-radius (or height) of the arc.</param>
/// <param name="nAngle">The tilt angle (degrees, clockwise) of the arc (ellipse axis).</param>
/// <param name="bAsPie">[OPTIONAL] - Default <see langword="false"/> - Should the arc be painted as a pie.</param>
  [ Obsolete("This method has been deprecated. Please use SetEllipse(Base::PointD pntLocation, double crdRadiusX, double crdRadiusY, double nAngle) method instead.") ]
  public void SetEllipse(
    PointD pntLocation,
    double crdRadiusX, double crdRadiusY, double nAngle,
    [MarshalAs(UnmanagedType.U1)] bool bAsPie )
  {
    // bAsPie is ignored.
    this.SetEllipse(pntLocation, crdRadiusX, crdRadiusY, nAngle);
  }

/// <summary>
///  <para>Access the UniversalPropertyList list for the Arc object.</para>
/// </summary>
/// <returns><para>Returns the Graphics.ArcPropertyList for the property list</para></returns>
  new public ArcPropertyList Properties
  {
    get
    {
      // Created on first access and cached in properties by createPropertyList.
      return (ArcPropertyList)( this.properties ?? this.createPropertyList() );
    }
  }

  internal override unsafe void setHandle(BaseHandle* handle)
  {
    // Wraps the given handle in a new arc handle; 144 is passed through to the native call as
    // given.
    useHandle(Graphic.Graphic_NewArcHandle(handle, 144));
  }

  internal static ushort getStaticTypeId()
  {
    return Graphic.Graphic_GetNmcArcId();
  }

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
  {
    Graphic.Graphic_CreateArc(result, nId);
  }

  private protected override UniversalPropertyList createPropertyList()
  {
    ArcPropertyList propertyList = new ArcPropertyList(this);
    this.properties = propertyList;
    return propertyList;
  }

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
  protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
  {
    // The base is disposed in a finally block, so the native handle is released even when local
    // cleanup throws.
    if (bDisposing)
    {
      try
      {
        this.cleanup();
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
        this.cleanupUnmanaged();
      }
      finally
      {
        base.Dispose(false);
      }
    }
  }


/// <summary>
///  <para>Defines type of the circle, ellipse or arc.</para>
/// </summary>
  public class Enums
  {
    /// <summary>
    /// The values start at 1, so 0 is not a valid type.
    /// </summary>
    public enum Type
    {
      ///<summary>
      /// <para>Arc type option.</para>
      ///</summary>
      Arc = 1,
      ///<summary>
      /// <para>Circle type option.</para>
      ///</summary>
      Circle = 2,
      ///<summary>
      /// <para>Ellipse type option.</para>
      ///</summary>
      Ellipse = 3,
    }
  }

  protected internal enum DMClassId
  {
    InternalTypeId = 32
  }
}
}
