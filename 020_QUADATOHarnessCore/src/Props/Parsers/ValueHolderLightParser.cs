/*
 * Converts a ValueHolderLight to and from text and an 8-byte binary form for the persistence
 * layer. Text is written by the object's ToString. It is read back by splitting on spaces and
 * square brackets, taking the first token as an invariant-culture float SIValue and the second as
 * an integer Unit. The binary form holds the float and then the int, four bytes each, in the
 * machine's byte order.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;
using QUADATO.Harness.Common.Persistence.Serialization.Parsers;

namespace QUADATO.Harness.Core.Props.Parsers
{
    public class ValueHolderLightParser : IObjectParser
    {
        #region IObjectParser Members

        public string GetParsableText(object instance)
        {
            return ((ValueHolderLight)instance).ToString();
        }

        public object ParseObject(string data)
        {
            // Needs at least two tokens: text such as "2.5 [3]" splits into "2.5" and "3".
            var array = data.Split(new char[] { ' ', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
            ValueHolderLight vhl = new ValueHolderLight { SIValue = float.Parse(array[0], CultureInfo.InvariantCulture), Unit = int.Parse(array[1]) };
            return vhl;
        }

        public byte[] GetBinaryData(object instance)
        {
            ValueHolderLight obj = (ValueHolderLight)instance;
            using (MemoryStream tmpStream = new MemoryStream(8))
            {
                tmpStream.Write(BitConverter.GetBytes(obj.SIValue), 0, 4);
                tmpStream.Write(BitConverter.GetBytes(obj.Unit), 0, 4);
                return tmpStream.ToArray();
            }
        }

        /// <summary>
        /// Reads offsets 0 and 4, matching the order in which GetBinaryData writes them.
        /// </summary>
        public object DecodeObject(byte[] data)
        {
            ValueHolderLight vhl = new ValueHolderLight
            {
                SIValue = BitConverter.ToSingle(data, 0),
                Unit = BitConverter.ToInt32(data, 4)
            };
            return vhl;
        }
        #endregion
    }
}
