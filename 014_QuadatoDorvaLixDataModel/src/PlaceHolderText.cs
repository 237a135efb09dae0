/*
 * Wraps a native placeholder text object as a specialised Text. An object either adopts an
 * existing handle through the protected constructor or creates and initialises a fresh one. Its
 * property list is built lazily as a PlaceHolderTextPropertyList. The nested enums give the public
 * group and type values that EnumTranslator casts native values into. Disposal runs its own hooks
 * before handing over to Text.
 */
using System;
using System.Windows.Media.Media3D;
using System.Runtime.InteropServices;
// Standard-Imports
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Graphics;

namespace Quadato.DorvaLix.DataModel
{
  public class PlaceHolderText : Quadato.DorvaLix.DataModel.Graphics.Text
  {
    
    /// <summary>
    /// The placeholder handle is cast to the text handle type and passed to the Text constructor.
    /// </summary>
    unsafe private protected PlaceHolderText(PlaceHolderTextHandle* handle):base((DmgTextHandle*)handle)
    {
      //empty so that no new handle is created
    }
    
    #region Constructors
    
    /// <summary>
    /// The base gets null, so Text creates no handle of its own. The handle is created, initialised
    /// and only then bound with useHandle.
    /// </summary>
    unsafe public PlaceHolderText():base((DmgTextHandle*)null)
    {
      PlaceHolderTextHandle* result;
      DMServiceFunctionIntern.createPlaceHolderText(&result);
      DMServiceFunctionIntern.initPlaceHolderText(ref result);
      useHandle(result);
    }
    
    #endregion Constructors
    
    #region Destructor
    
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Both paths run this class's hook first and pass the same flag to Text in a finally block,
      // so base cleanup happens even if a hook throws.
      if(disposing)
      {
        try
        {
          PlaceHolderText_DisposeExplicitManaged();
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
      else
      {
        try
        {
          PlaceHolderText_DisposeExplicitUnManaged();
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
    }
    
    #endregion Destructor
    
    #region Public Methods
    
    new public class Enums  
    {
      public enum GroupType
      {
        /// <summary>
        /// Undefined is -1, outside the range of the other members.
        /// </summary>
        Undefined = -1,
        Header = 0,
        Data = 1,
        Caption = 2,
        Footer = 3,
        NoGroup = 5,
        /// <summary>
        /// PageFooter is 4 and NoGroup is 5, so declaration order does not match numeric order.
        /// EnumTranslator casts native numbers directly, so these values must match the native
        /// ones.
        /// </summary>
        PageFooter = 4
      };
      
      public enum Type
      {
        Text = 0,
        Symbol = 1,
        GraphicJumperAll = 2,
        GraphicJumperSaddle = 3,
        /// <summary>
        /// Type values are not sequential in declaration order: the saddle variants use 16 and 17,
        /// while GraphicJumperWire is 4.
        /// </summary>
        GraphicJumperSaddleInternal = 16,
        GraphicJumperSaddleExternal = 17,
        GraphicJumperWire = 4,
        GraphicJumperWireInternal = 5,
        GraphicJumperWireExternal = 6,
        GraphicJumperWireInsertion = 18,
        GraphicJumperWireInsertionInternal = 19,
        GraphicJumperWireInsertionExternal = 20,
        GraphicJumperJackside = 14,
        GraphicJumperPinside = 15,
        GraphicJumperSwitchableInternal = 21,
        GraphicJumperSwitchableExternal = 22,
        Cabletable = 7,
        Wiretable = 8,
        Hyperlink = 9,
        SumSubtotal = 10,
        SumSubtotalPlusAccumulation = 11,
        SumAccumulation = 12,
        SumTotal = 13
      };
    }
    
    #endregion Public Methods
    
    #region "Properties"
    
    public new PlaceHolderTextPropertyList Properties
    {
      get 
      { 
        // The first read builds and stores the list through createPropertyList, and later reads
        // reuse the stored list. The cast holds because this class's override stores a
        // PlaceHolderTextPropertyList.
        return (PlaceHolderTextPropertyList)(properties ?? createPropertyList());
      }
    }
    
    #endregion Properties  
    
    #region Internal Methods
    
    unsafe internal override void setHandle(BaseHandle* handle)
    {
      // The generic handle is converted with DMExtTextHandle.getHandle before it is bound, so Text
      // code always gets a handle of its own text type.
      useHandle(DMExtTextHandle.getHandle(handle));
    }
    
    // getStaticTypeId
    internal static ushort getStaticTypeId()
    {
      return DMPlaceHolderTextHandle.getStaticTypeId();
    }
    
    unsafe private protected override void createStorableObject(BaseHandle* result, ushort nId)
    {
      // The native service creates the storable object into result for the given id.
      DMServiceFunctionIntern.createPlaceHolderTextObject(result, nId);
    }
    
    // createPropertyList
    private protected override UniversalPropertyList createPropertyList()
    {
      // Stored in the shared field, so the Properties getter creates the list at most once per
      // object.
      properties =  new PlaceHolderTextPropertyList(this);
      return properties;
    }
    
    protected internal enum DMClassId
    {
      InternalTypeId = 52
    }
    
    #endregion Internal Methods
    
    #region Partial Methods
    
    // Dispose OnManaged
    private void PlaceHolderText_DisposeExplicitManaged()
    {
    }
    
    // DisposeNativeHandle OnManaged
    private void PlaceHolderText_DisposeExplicitUnManaged()
    {
    }
    
    #endregion Partial Methods
    
  }
}
