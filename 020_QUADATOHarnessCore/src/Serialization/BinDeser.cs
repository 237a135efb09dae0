/*
 * Rebuilds an object graph from a binary stream read in a strict order. Each object starts with an
 * Int32 that is passed to SerInfo.Get to build its ClassInfo, followed by one byte that is read
 * and ignored. DeserializeObj then creates the instance and reads, in order, its list items if it
 * is an IList, its entries if it is an IDictionary, and then its instance fields in reflection
 * order. Simple fields go through Read, byte arrays are an Int32 length plus raw bytes, and every
 * other field recurses through Deserialize. The stream must follow exactly this order, because
 * nothing in it marks where one field ends.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;

namespace QUADATO.Harness.Core.Serialization
{
	/// <summary>
	/// Deserialization
	/// </summary>
	public class BinDeser
	{
        BinaryReader _br;
        public static object DoBinDeser(byte[] data)
        {
            // The MemoryStream wraps the caller's array and is disposed when the call returns; the
            // object returned by Deserialize stays valid.
            using (MemoryStream ms = new MemoryStream(data))
            {
                BinDeser bd = new BinDeser(ms);
                return bd.Deserialize();
            }
        }

        /// <summary>
        /// Neither the stream nor the BinaryReader is disposed here, so the caller keeps ownership
        /// of the stream, which is left positioned after the object.
        /// </summary>
        public static object DoBinDeser(Stream data)
        {
            BinDeser bd = new BinDeser(data);
            return bd.Deserialize();
        }

        public BinDeser(Stream s)
        {
            _br = new BinaryReader(s);
        }

        public object Deserialize()
        {
            ClassInfo CI = new ClassInfo( SerInfo.Get( _br.ReadInt32() ) );
            
            // This byte has to be consumed so that the object's content starts at the right
            // offset; its value is never used.
            _br.ReadByte(); // Type

            DeserializeObj(CI);

            return CI.Instance;
        }

        
        /// <summary>
        /// Used for value-type list elements, which carry no Int32 type header or extra byte; only
        /// their content is read, using the given type.
        /// </summary>
        private object Deserialize(Type forceType)
        {
            ClassInfo CI = new ClassInfo(forceType);
			
            DeserializeObj(CI);

            return CI.Instance;
        }
        
        /// <summary>
        /// The order of steps sets the wire layout: list items first, then dictionary entries, then
        /// fields. Reordering these calls would break every stream written in the current layout.
        /// </summary>
        private void DeserializeObj(ClassInfo CI)
        {
            CI.CreateInstance();

            ReadList(CI);

            readDict(CI);

            // Private fields declared on base classes are not returned by this reflection call, so
            // they are never read.
            FieldInfo[] fi = CI.Instance.GetType().GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ) ;

            foreach( FieldInfo f in fi )
            {
                // Fields marked NonSerialized (also through inheritance) and fields whose type
                // derives directly from MulticastDelegate, which are delegate and event fields,
                // take no bytes in the stream.
                if( f.GetCustomAttributes(typeof(NonSerializedAttribute), true).Length != 0 || f.FieldType.BaseType == typeof(MulticastDelegate))
                    continue;

                if(ClassInfo.IsSimple(f.FieldType))
                {
                    CI.SetValue( f.Name, Read(f.FieldType) );
                }
                else if(f.FieldType == typeof(byte[]))
                {
                    // The length is checked before ReadBytes allocates, so a corrupt length fails
                    // early instead of creating a huge buffer.
                    int lenght = ReadByteArrayLength();

                    CI.SetValue(f.Name, _br.ReadBytes(lenght));
                }
                else
                {
                    CI.SetValue( f.Name, Deserialize() );
                }
            }
        }
        
        /// <summary>
        /// Rejects negative lengths and, on seekable streams, lengths longer than the bytes that
        /// remain. For example, with a 100-byte stream at position 90, a length of 20 throws
        /// EndOfStreamException. On non-seekable streams only the sign is checked.
        /// </summary>
        private int ReadByteArrayLength()
        {
            int length = _br.ReadInt32();
            Stream s = _br.BaseStream;
            if (length < 0 || (s.CanSeek && length > s.Length - s.Position))
                throw new EndOfStreamException();
            return length;
        }

        private void ReadList(ClassInfo ci)
        {
            var iList = ci.Instance as IList;
            if ( iList == null )
                return;

            Type instType = ci.Instance.GetType();

            int count = _br.ReadInt32();

            bool isClass = true;
            Type genType = null;

            // When the first generic argument is a value type, such as List<int>, elements are
            // read through Deserialize(genType) with no per-item header. All other elements,
            // including those of non-generic lists, carry their own full header.
            if ( instType.IsGenericType && instType.GetGenericArguments()[0].IsValueType )
            {
                genType = instType.GetGenericArguments()[0];
                isClass = false;
            }

            for( int i = 0; i < count; i++ )
            {
                if ( isClass )
                    iList.Add( Deserialize() );
                else
                    iList.Add( Deserialize( genType ) );
            }
        }

        private void readDict(ClassInfo ci)
        {
            var dict = ci.Instance as IDictionary;
            if ( dict == null )
                return;

            // Each entry is a complete object for the key followed by a complete object for the
            // value. Dictionary.Add throws if the stream holds a duplicate key.
            int count = _br.ReadInt32();

            for(int i2 = 0;i2 < count;i2++)
            {
                var key = Deserialize();
                var val = Deserialize();

                dict.Add( key, val );
            }
        }
        
        /// <summary>
        /// Enums are read as Int32 whatever their underlying type. Strings use BinaryReader's
        /// length-prefixed format. DateTime is an Int64 Windows file time converted to local time.
        /// Any other type returns null without consuming bytes.
        /// </summary>
        private object Read(Type t)
        {
            if (t.IsEnum)
                return Enum.ToObject(t, this._br.ReadInt32());
            else if ( t == typeof(Int32) )
                return this._br.ReadInt32();
            else if ( t == typeof(Int64) )
                return this._br.ReadInt64();
            else if( t == typeof(Double))
                return this._br.ReadDouble();
            else if( t == typeof(Single))
                return this._br.ReadSingle();
            else if( t == typeof(Decimal))
                return this._br.ReadDecimal();
            else if( t == typeof(Int16) )
                return this._br.ReadInt16();
            else if( t == typeof(UInt16) )
                return this._br.ReadUInt16();
            else if( t == typeof(UInt32) )
                return this._br.ReadUInt32();
            else if( t == typeof(UInt64) )
                return this._br.ReadUInt64();
            else if( t == typeof(Byte) )
                return this._br.ReadByte();
            else if( t == typeof(SByte) )
                return this._br.ReadSByte();
            else if( t == typeof(String) )
                return this._br.ReadString();
            else if( t == typeof(Char) )
                return this._br.ReadChar();
            else if( t == typeof(DateTime) )
                return System.DateTime.FromFileTime( this._br.ReadInt64() );


            return null;
        }
	} // end of class
}  // end of namespace
