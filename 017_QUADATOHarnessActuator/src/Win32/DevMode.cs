// The Windows printer settings (DEVMODE) that 017's nailboard print commands (CmdN2DPrint,
// CmdN2DPrintProperties) hand to the printer driver.
// The settings live in an unmanaged DEVMODEW buffer the driver fills (winspool DocumentProperties).
// Where there is no Windows spooler (Mono on Linux) no printer has settings: GetDefaultDevMode gives null.
using System;
using System.Runtime.InteropServices;

namespace QUADATO.Harness.Actuator
{
    /// <summary>DEVMODE dmFields bits: which of the settings the driver is to read.</summary>
    [Flags]
    public enum DevModeFields : uint
    {
        Orientation = 0x00000001,
        PaperSize = 0x00000002,
        PaperLength = 0x00000004,
        PaperWidth = 0x00000008
    }

    /// <summary>How DocumentProperties treats its buffers (fMode).</summary>
    [Flags]
    public enum DevModeMode : uint
    {
        DM_OUT_BUFFER = 2,
        DM_IN_PROMPT = 4,
        DM_IN_BUFFER = 8
    }

    /// <summary>GetDeviceCaps indexes the print commands read.</summary>
    public enum DeviceCap
    {
        HORZRES = 8,
        VERTRES = 10,
        LOGPIXELSX = 88,
        LOGPIXELSY = 90,
        PHYSICALWIDTH = 110,
        PHYSICALHEIGHT = 111,
        PHYSICALOFFSETX = 112,
        PHYSICALOFFSETY = 113
    }

    /// <summary>The print job StartDoc opens (DOCINFOW).</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class DocInfo
    {
        public int cbSize;
        public string pDocName;
        public string pOutputFile;
        public string pDatatype;
        public int fwType;
    }

    /// <summary>
    /// A printer's settings (DEVMODEW) in an unmanaged buffer: the device name, the paper and the
    /// orientation; the whole buffer (with the driver's private part) is what is stored and handed on.
    /// </summary>
    public class DevMode : IDisposable
    {
        private const int DeviceNameChars = 32;
        private const int OffsetFields = 72;
        private const int OffsetOrientation = 76;
        private const int OffsetPaperSize = 78;
        private const int OffsetPaperLength = 80;
        private const int OffsetPaperWidth = 82;

        /// <summary>A copy of stored settings (as ToByteArray gave them).</summary>
        public DevMode(byte[] data)
        {
            Size = data.Length;
            Pointer = Marshal.AllocHGlobal(Size);
            Marshal.Copy(data, 0, Pointer, Size);
        }

        private DevMode(IntPtr pointer, int size)
        {
            Pointer = pointer;
            Size = size;
        }

        /// <summary>The printer driver's default settings; null when the printer has none (or there is no spooler).</summary>
        public static DevMode GetDefaultDevMode(string printerName)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || string.IsNullOrEmpty(printerName))
                return null;

            int size = API.DocumentProperties(IntPtr.Zero, IntPtr.Zero, printerName, IntPtr.Zero, IntPtr.Zero, 0);
            if (size <= 0)
                return null;

            IntPtr buffer = Marshal.AllocHGlobal(size);
            if (API.DocumentProperties(IntPtr.Zero, IntPtr.Zero, printerName, buffer, IntPtr.Zero, DevModeMode.DM_OUT_BUFFER) < 0)
            {
                Marshal.FreeHGlobal(buffer);
                return null;
            }
            return new DevMode(buffer, size);
        }

        /// <summary>The unmanaged DEVMODEW buffer.</summary>
        public IntPtr Pointer { get; private set; }

        /// <summary>Bytes of the whole buffer (public part and the driver's part).</summary>
        public int Size { get; }

        public string DeviceName => Marshal.PtrToStringUni(Pointer, DeviceNameChars).TrimEnd('\0');

        public DevModeFields Fields
        {
            get => (DevModeFields)(uint)Marshal.ReadInt32(Pointer, OffsetFields);
            set => Marshal.WriteInt32(Pointer, OffsetFields, (int)value);
        }

        /// <summary>1 portrait, 2 landscape.</summary>
        public short Orientation
        {
            get => Marshal.ReadInt16(Pointer, OffsetOrientation);
            set => Marshal.WriteInt16(Pointer, OffsetOrientation, value);
        }

        /// <summary>The paper kind (DMPAPER_*, 256 for a user-defined size).</summary>
        public short PaperSize
        {
            get => Marshal.ReadInt16(Pointer, OffsetPaperSize);
            set => Marshal.WriteInt16(Pointer, OffsetPaperSize, value);
        }

        /// <summary>Paper length in tenths of a millimetre.</summary>
        public short PaperLength
        {
            get => Marshal.ReadInt16(Pointer, OffsetPaperLength);
            set => Marshal.WriteInt16(Pointer, OffsetPaperLength, value);
        }

        /// <summary>Paper width in tenths of a millimetre.</summary>
        public short PaperWidth
        {
            get => Marshal.ReadInt16(Pointer, OffsetPaperWidth);
            set => Marshal.WriteInt16(Pointer, OffsetPaperWidth, value);
        }

        /// <summary>The whole buffer, to be stored and given back to the constructor.</summary>
        public byte[] ToByteArray()
        {
            var data = new byte[Size];
            Marshal.Copy(Pointer, data, 0, Size);
            return data;
        }

        public void Dispose()
        {
            if (Pointer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(Pointer);
                Pointer = IntPtr.Zero;
            }
        }
    }
}
