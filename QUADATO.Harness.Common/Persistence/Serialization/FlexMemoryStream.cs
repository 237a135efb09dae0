using System.IO;

namespace QUADATO.Harness.Common.Persistence.Serialization
{
    /// <summary>
    /// The memory stream the flex storage reads and writes chunks through.
    /// </summary>
    public class FlexMemoryStream : MemoryStream
    {
        public FlexMemoryStream()
        {
        }

        public FlexMemoryStream(int capacity) : base(capacity)
        {
        }

        public FlexMemoryStream(byte[] buffer) : base(buffer)
        {
        }

        public FlexMemoryStream(byte[] buffer, bool writable) : base(buffer, writable)
        {
        }
    }
}
