/*
 * Converts a ValueHolderLightVector, made of three ValueHolderLight components X, Y and Z, to and
 * from text and a 24-byte binary form. Text comes from the vector's ToString. It is parsed by
 * splitting on semicolons, spaces and square brackets into six tokens, read as value and unit
 * pairs in X, Y, Z order. The binary form repeats the single-value layout three times.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;
using QUADATO.Harness.Common.Persistence.Serialization.Parsers;

namespace QUADATO.Harness.Core.Props.Parsers
{
    public class ValueHolderLightVectorParser : IObjectParser
    {
        #region IObjectParser Members

        public string GetParsableText(object instance)
        {
            ValueHolderLightVector thisInstance = (ValueHolderLightVector)instance;
            return thisInstance.ToString();
        }

        public object ParseObject(string data)
        {
            // Text such as "1.5 [2]; 0 [2]; -3 [2]" splits into 1.5, 2, 0, 2, -3, 2. Values are
            // parsed with the invariant culture. With fewer than six tokens, the index access
            // throws.
            var array = data.Split(new char[] { ';', ' ', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
            ValueHolderLightVector vhv = new ValueHolderLightVector
            {
                X = new ValueHolderLight { SIValue = float.Parse(array[0], CultureInfo.InvariantCulture), Unit = int.Parse(array[1]) },
                Y = new ValueHolderLight { SIValue = float.Parse(array[2], CultureInfo.InvariantCulture), Unit = int.Parse(array[3]) },
                Z = new ValueHolderLight { SIValue = float.Parse(array[4], CultureInfo.InvariantCulture), Unit = int.Parse(array[5]) }
            };

            return vhv;
        }

        public byte[] GetBinaryData(object instance)
        {
            ValueHolderLightVector obj = (ValueHolderLightVector)instance;
            // Each component takes eight bytes, float value then int unit, so X sits at bytes 0-7,
            // Y at 8-15 and Z at 16-23.
            using (MemoryStream tmpStream = new MemoryStream(24))
            {
                tmpStream.Write(BitConverter.GetBytes(obj.X.SIValue), 0, 4);
                tmpStream.Write(BitConverter.GetBytes(obj.X.Unit), 0, 4);
                tmpStream.Write(BitConverter.GetBytes(obj.Y.SIValue), 0, 4);
                tmpStream.Write(BitConverter.GetBytes(obj.Y.Unit), 0, 4);
                tmpStream.Write(BitConverter.GetBytes(obj.Z.SIValue), 0, 4);
                tmpStream.Write(BitConverter.GetBytes(obj.Z.Unit), 0, 4);
                return tmpStream.ToArray();
            }
        }

        /// <summary>
        /// The offsets mirror GetBinaryData. If the data is shorter than 24 bytes, BitConverter
        /// throws.
        /// </summary>
        public object DecodeObject(byte[] data)
        {
            ValueHolderLightVector vhv = new ValueHolderLightVector
            {
                X = new ValueHolderLight { SIValue = BitConverter.ToSingle(data, 0), Unit = BitConverter.ToInt32(data, 4) },
                Y = new ValueHolderLight { SIValue = BitConverter.ToSingle(data, 8), Unit = BitConverter.ToInt32(data, 12) },
                Z = new ValueHolderLight { SIValue = BitConverter.ToSingle(data, 16), Unit = BitConverter.ToInt32(data, 20) }
            };
            return vhv;
        }
        #endregion
    }
}
