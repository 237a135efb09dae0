/*
 * List of output document types that serializes itself as raw bytes: BinSer writes each enum value
 * as a 4-byte int in the platform's byte order, and BinDeser reads them back.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization;

namespace QUADATO.Harness.Core.EPIS
{
    [SerializedClass("outputdoctypeslist")]
    public class OutputDocumentTypesList : List<OutputDocumentTypes>, IOwnSerialize
    {
        public OutputDocumentTypesList()
        {
        }

        public OutputDocumentTypesList(IEnumerable<OutputDocumentTypes> types) : base(types)
        {
        }

        #region IOwnSerialize implementation

        public void BinDeser(byte[] data)
        {
            // Trailing bytes beyond a multiple of four are ignored; e.g. 10 bytes give 2 ints.
            int[] intAry= new int[data.Length / sizeof(int)];
            System.Buffer.BlockCopy(data, 0, intAry, 0, intAry.Length * sizeof(int));
            // Values not defined in OutputDocumentTypes are skipped, and items are appended to
            // what the list already holds.
            intAry.Where(d => System.Enum.IsDefined(typeof(OutputDocumentTypes), d)).ForEach(d => this.Add((OutputDocumentTypes)d));
        }
        public byte[] BinSer()
        {
            var ary = this.Cast<int>().ToArray();
            var data = new byte[ary.Length * sizeof(int)];
            System.Buffer.BlockCopy(ary, 0, data, 0, data.Length);
            return data;
        }
        
	    #endregion
    }
}
