/*
 * Holds a 32-bit ARGB image as a flat byte buffer plus its width and height, built either from a
 * Bitmap or from blank dimensions. GetBitmap turns it back into a Bitmap over a pinned handle on
 * that buffer. The first GetBitmap pins Data and keeps it pinned until ReleaseBitmap or Dispose
 * frees the handle, so any Bitmap it returned reads that memory directly and must be disposed
 * before the release. The nested parser persists only the binary form: width, height, then the raw
 * bytes.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Persistence.Serialization;
using QUADATO.Harness.Common.Persistence.Serialization.Parsers;
using QUADATO.Harness.Core.Serialization.Managers;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace QUADATO.Harness.Core.Appearance
{
    [SerializedClass("bitmapdata")]
    public partial class BitmapData : IDisposable
    {
        public byte[] Data;
        public int Width;
        public int Height;
        [NonSerialized]
        private GCHandle _bitmapData;

        /// <summary>
        /// Redraws the source into a fresh 32bpp ARGB bitmap so LockBits yields four bytes per
        /// pixel whatever the input format; the chained constructor has already sized Data to
        /// match, e.g. a 10x5 source gives 200 bytes.
        /// </summary>
        public unsafe BitmapData(Bitmap bmpx)
            : this(bmpx.Width, bmpx.Height)
        {
            Bitmap bmp = new Bitmap(bmpx.Width, bmpx.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImageUnscaled(bmpx, 0, 0);
            }

            System.Drawing.Imaging.BitmapData bitmapData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, bmp.PixelFormat);
            // fixed pins Data so SwapBytes can write through a raw pointer without the garbage
            // collector moving the array.
            fixed (byte* dataPtr = Data)
            {
                SwapBytes((byte*)bitmapData.Scan0, dataPtr, bmp.Width * bmp.Height * 4);
            }
            Width = bmp.Width;
            Height = bmp.Height;
            // Unlocked before Dispose, since Scan0 is only valid while the bits are locked.
            bmp.UnlockBits(bitmapData);
            bmp.Dispose();
        }

        public BitmapData(int width, int height)
        {
            Width = width;
            Height = height;
            // Four bytes per pixel, e.g. 192x192 gives 147456 bytes.
            Data = new byte[Width * Height * 4];
        }

        /// <summary>
        /// Used only by the parser, which fills the fields through an object initializer.
        /// </summary>
        private BitmapData() { }

        /// <summary>
        /// Runs SwapBytes in place over the whole buffer, with source and target being the same
        /// pointer.
        /// </summary>
        public unsafe void SwapMyBytes()
        {
            fixed (byte* dataPtr = Data)
            {
                SwapBytes(dataPtr, dataPtr, Data.Length);
            }
        }

        public Bitmap GetBitmap()
        {
            // Checked first so the Bitmap constructor never reads past the end of Data.
            if (!HasConsistentSize())
                throw new InvalidOperationException("Bitmap dimensions do not match the pixel buffer.");
            // The handle is allocated once and reused by later calls, so every Bitmap returned
            // shares the same pinned memory; the stride of Width*4 matches the packed layout.
            if (!_bitmapData.IsAllocated)
                _bitmapData = GCHandle.Alloc(Data, GCHandleType.Pinned);
            return new Bitmap(Width, Height, Width * 4, PixelFormat.Format32bppArgb, _bitmapData.AddrOfPinnedObject());
        }

        private bool HasConsistentSize()
        {
            // The product is computed in long so it cannot overflow int; a buffer longer than
            // needed passes, while a shorter or null one fails.
            return Data != null && Width >= 0 && Height >= 0 && (long)Width * Height * 4 <= Data.Length;
        }

        /// <summary>
        /// Checking IsAllocated makes repeated calls and Dispose after ReleaseBitmap harmless.
        /// </summary>
        public void ReleaseBitmap()
        {
            if (_bitmapData.IsAllocated)
                _bitmapData.Free();
        }

        public void Dispose()
        {
            ReleaseBitmap();
        }

        /// <summary>
        /// Supports only binary round trips; both text methods throw NotSupportedException.
        /// </summary>
        public class BitmapDataObjectParser : IObjectParser
        {
            public string GetParsableText(object instance)
            {
                throw new NotSupportedException();
            }

            public object ParseObject(string data)
            {
                throw new NotSupportedException();
            }

            public byte[] GetBinaryData(object instance)
            {
                BitmapData data = (BitmapData)instance;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    BinaryWriter writer = new BinaryWriter(memoryStream);
                    // BinaryWriter writes the two Int32 values as 8 header bytes and the byte
                    // array raw, without a length prefix, which is why DecodeObject takes the
                    // whole remainder as pixels.
                    writer.Write(data.Width);
                    writer.Write(data.Height);
                    writer.Write(data.Data);
                    return memoryStream.ToArray();
                }
            }

            public object DecodeObject(byte[] data)
            {
                using (FlexMemoryStream memoryStream = new FlexMemoryStream())
                {
                    memoryStream.Write(data, 0, data.Length);
                    memoryStream.Position = 0;
                    BinaryReader reader = new BinaryReader(memoryStream);
                    // Everything after the 8-byte header becomes Data, e.g. a 2x2 image is stored
                    // as 8 + 16 = 24 bytes, leaving 16; input shorter than 8 bytes makes ReadInt32
                    // throw.
                    BitmapData result = new BitmapData
                    {
                        Width = reader.ReadInt32(),
                        Height = reader.ReadInt32(),
                        Data = reader.ReadBytes(data.Length - 8),
                    };
                    // Rejects headers whose dimensions need more bytes than were stored.
                    if (!result.HasConsistentSize())
                        throw new InvalidDataException("Bitmap dimensions do not match the pixel buffer.");
                    return result;
                }
            }
        }
    }
}
