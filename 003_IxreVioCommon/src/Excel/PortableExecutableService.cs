/*
 * Tells a 64-bit executable from a 32-bit one by reading its PE header.
 */
namespace IxreVio.Common.Excel
{
    using System;
    using System.IO;

    public class PortableExecutableService
    {        
        public Platform GetPlatform(string filePath)
        {
            var platform = Platform.x86;
            var block = new byte[4096];
            using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                stream.Read(block, 0, 4096);
            }

            // Offset 60 holds the position of the PE signature. The 16-bit machine field follows
            // the 4-byte signature, and 0x8664 is the AMD64 machine type; any other value is
            // reported as x86.
            var offset = BitConverter.ToInt32(block, 60);
            var value = BitConverter.ToUInt16(block, offset + 4);

            if (value == 0x8664)
            {
                platform = Platform.x64;                
            }

            return platform;
        }
    }
}
