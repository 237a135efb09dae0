using Quadato.DorvaLix.DataModel.Internal;
using System;
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel;

namespace Quadato.DorvaLix.DataModel.Graphics
{
/// <summary>
///  <para>Object represents a Comment.</para>
///  <para><h2>Usages examples</h2></para>
///  <para><h3>Example 1</h3></para>
///  <para>This example demonstrates how to create a Comment object.</para>
///  <code sample>Graphics.cs,350</code>
/// </summary>
public class Comment : Text
{
  /// <summary>
  /// The comment handle is passed to the base as a text handle.
  /// </summary>
  private protected unsafe Comment(DmgCommentHandle* handle)
    : base((DmgTextHandle*)handle)
  {
  }

/// <summary>
///  <para>Initializes a new instance of the Graphics.Comment class.</para>
///  <para>Create a new Comment.</para>
/// </summary>
  public unsafe Comment()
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
///  <para>Access the UniversalPropertyList list for the Comment object.</para>
/// </summary>
/// <returns><para>Returns the Graphics.CommentPropertyList for the property list</para></returns>
  new public CommentPropertyList Properties
  {
    get
    {
      // Created on first access and cached in properties by createPropertyList.
      return (CommentPropertyList)( this.properties ?? this.createPropertyList() );
    }
  }

  internal override unsafe void setHandle(BaseHandle* handle)
  {
    // Same wrapping as for Arc, using the comment-specific native constructor.
    useHandle(Graphic.Graphic_NewCommentHandle(handle, 144));
  }

  internal static ushort getStaticTypeId()
  {
    return Graphic.Graphic_GetNmcCommentId();
  }

  private protected override unsafe void createStorableObject(BaseHandle* result, ushort nId)
  {
    Graphic.Graphic_CreateComment(result, nId);
  }

  private protected override UniversalPropertyList createPropertyList()
  {
    CommentPropertyList propertyList = new CommentPropertyList(this);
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
/// <para>This enumeration defines the state that comment can have.</para>
/// </summary>
  public class Enums
  {
    /// <summary>
    /// ReviewNone is 0, the default value of this enum.
    /// </summary>
    public enum ReviewStateType
    {
      ///<summary>
      /// <para>Review comment does not exist anymore.</para>
      ///</summary>
      ReviewNone,
      ///<summary>
      /// <para>The value of this enum item is reserved for the future use. Currently is not in use.</para>
      ///</summary>
      Accepted,
      ///<summary>
      /// <para>The value of this enum item is reserved for the future use. Currently is not in use.</para>
      ///</summary>
      Rejected,
      ///<summary>
      /// <para>The value of this enum item is reserved for the future use. Currently is not in use.</para>
      ///</summary>
      Cancelled,
      ///<summary>
      /// <para>The value of this enum item is reserved for the future use. Currently is not in use.</para>
      ///</summary>
      Completed
    }
  }

  protected internal enum DMClassId
  {
    InternalTypeId = 165
  }
}
}
