using System;
using System.Collections;
using System.IO;
using System.Reflection;

// ReSharper disable InconsistentNaming
// ReSharper disable RedundantNameQualifier
namespace QUADATO.Harness.Core.Serialization {
  /// <summary>
  /// Reflection based binary serialization of objects.
  /// </summary>
  public class BinSer {
    /// <summary>
    /// Serializes a passed object.
    /// </summary>
    /// <param name="o">Object to serialize.</param>
    /// <returns>Binary representation of the object.</returns>
    public static byte[] DoBinser(object o) {
      using( var s = new MemoryStream() ) {
        var ser = new BinSer( s );
        ser.Serialize( o );
        return s.ToArray();
      }
    }

    private System.IO.BinaryWriter _bw;

    /// <summary>
    /// Constructs a new instance writing to a passed stream.
    /// </summary>
    /// <param name="s">Stream to write to.</param>
    public BinSer( Stream s ) {
      _bw = new System.IO.BinaryWriter( s );
    }

    /// <summary>
    /// Serializes a passed object.
    /// </summary>
    /// <param name="o">Objekt to serialize.</param>
    public void Serialize( object o ) {
      SerializeObj( o, true );
    }

    /// <summary>
    /// Serializes a passed object.
    /// </summary>
    /// <param name="o">Object to serialize.</param>
    /// <param name="writeTypver"><c>true</c> if type info should be written.</param>
    private void SerializeObj( object o, bool writeTypver ) {
      Type t = o.GetType();

      // write type info
      if( writeTypver ) {
        writeTypeInfo( t );
      }
      // Order is list items, then dictionary entries, then fields in reflection order; a reader
      // must consume them in exactly this order.
      WriteList( o, t );
      WriteDict( o );

      // serialize fields
      foreach( var fi in 
        t.GetFields( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance )) {
        // Fields marked NonSerialized and delegate fields such as event handlers are skipped
        // entirely, so their values are not in the stream.
        if( fi.GetCustomAttributes( typeof( NonSerializedAttribute ), true ).Length != 0 || 
            fi.FieldType.BaseType == typeof( MulticastDelegate )) {
          continue;
        }
        // first is simple type?
        if( ClassInfo.IsSimple( fi.FieldType )) {
          Write( fi, o );
          continue;
        }
        // byte arrays have to be written specially
        if( fi.FieldType == typeof( byte[] ) ) {
          // A null array is written the same as an empty one, so both read back as empty.
          var data = (byte[]) fi.GetValue( o ) ?? new byte[0];
          // The length is written as a four byte int before the raw bytes, so the reader knows how
          // many to take.
          _bw.Write( data.Length );
          _bw.Write( data );
          continue;
        }
        // Any other field type recurses with its type code and version, so the reader can rebuild
        // nested objects of the right type.
        SerializeObj( fi.GetValue( o ), true );
      } // foreach( FieldInfo fi in ... )
    }

    /// <summary>
    /// Writes information on a type.
    /// </summary>
    /// <param name="t">Type with information.</param>
    private void writeTypeInfo( Type t ) {
      _bw.Write( SerInfo.Get( t ) );
      QUADATO.Harness.MathLib.Attributes.BinSerAttribute at = SerInfo.GetAttrib( t );
      // Types without the attribute get version 0.
      _bw.Write( at != null ? at.Version : (byte) 0 );
    }

    /// <summary>
    /// Writes the list data if applicable.
    /// </summary>
    /// <param name="o">Object to write.</param>
    /// <param name="t">Type of object.</param>
    private void WriteList( object o, Type t ) {
      // A type that is both a list and a dictionary gets both sections written.
      IList l = o as IList;
      if( l == null )
        return;
      var writeType = true;

      // write count
      _bw.Write( l.Count );

      // if all elems are value types, type info is not necessary
      if( t.IsGenericType && t.GetGenericArguments()[ 0 ].IsValueType )
        writeType = false;

      // write list items
      foreach( object item in l )
        SerializeObj( item, writeType );
    } // WriteList( object, Type ))

    /// <summary>
    /// Writes the dictionary data if applicable.
    /// </summary>
    /// <param name="o">Object to write.</param>
    private void WriteDict( object o ) {
      IDictionary d = o as IDictionary;
      if( d == null )
        return;

      // write count
      _bw.Write( d.Count );

      // write dict item
      foreach( DictionaryEntry item in d ) {
        // always get type info for keys and values
        SerializeObj( item.Key, true );
        SerializeObj( item.Value, true );
      }
    } // WriteDict( object )

    /// <summary>
    /// Writes binary serialized data for a paramter field.
    /// </summary>
    /// <param name="fi"><see cref="FieldInfo"/> for the field to write.</param>
    /// <param name="o">Object with the value to write.</param>
    private void Write( FieldInfo fi, object o ) {
      object fv = fi.GetValue( o );
      if( fi.FieldType.IsEnum ) {
        // Enums are written as their int value.
        _bw.Write( Convert.ToInt32( fv ) );
      } else if( fi.FieldType == typeof( int ) ) {
        _bw.Write( (int) fv );
      } else if( fi.FieldType == typeof( long ) ) {
        _bw.Write( (long) fv );
      } else if( fi.FieldType == typeof( double ) ) {
        _bw.Write( (double) fv );
      } else if( fi.FieldType == typeof( float ) ) {
        _bw.Write( (float) fv );
      } else if( fi.FieldType == typeof( decimal ) ) {
        _bw.Write( (decimal) fv );
      } else if( fi.FieldType == typeof( short ) ) {
        _bw.Write( (short) fv );
      } else if( fi.FieldType == typeof( ushort ) ) {
        _bw.Write( (ushort) fv );
      } else if( fi.FieldType == typeof( uint ) ) {
        _bw.Write( (uint) fv );
      } else if( fi.FieldType == typeof( ulong ) ) {
        _bw.Write( (ulong) fv );
      } else if( fi.FieldType == typeof( byte ) ) {
        _bw.Write( (byte) fv );
      } else if( fi.FieldType == typeof( sbyte ) ) {
        _bw.Write( (sbyte) fv );
      } else if( fi.FieldType == typeof( string ) ) {
        // A null string is written the same as an empty one, so both read back as empty.
        _bw.Write( fv == null? "" : (string) fv );
      } else if( fi.FieldType == typeof( char ) ) {
        _bw.Write( (char) fv );
      } else if( fi.FieldType == typeof( DateTime ) ) {
        // Stored as a Windows file time, a long count of 100 ns ticks since 1601 UTC; local times
        // are converted to UTC first.
        _bw.Write( ((DateTime) fv).ToFileTime() );
      }
    } // Write( object )
 }
} // ns QUADATO.Harness.Core.Serialization
