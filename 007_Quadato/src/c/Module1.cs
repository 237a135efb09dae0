/*
 * Declares two exception types for module-level failures, plus two fixed-size opaque structs whose
 * copying and release are delegated to functions in Module1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace c
{
    [Serializable]
    internal class Exception : System.Exception
    {
        
        /// <summary>
        /// Serialization constructor, protected so that only deserialization and derived types use
        /// it.
        /// </summary>
        protected Exception(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        
        public Exception(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        
        public Exception(string message) : base(message)
        {
        }
    }
}

namespace c
{
    [Serializable]
    internal class ModuleLoadException : System.Exception
    {
        /// <summary>
        /// Fixed message text for a failure that happens after the first load failure. It is a
        /// compile-time constant, so its value is copied into the code that uses it.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(string message) : base(message)
        {
        }
    }
}

/// <summary>
/// The layout reserves 72 bytes, but only one 8-byte field is declared. Copying one value into
/// another goes through Module1.AssignContourElement rather than being done here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct XINVContourElement
{
    [SpecialName]
    public unsafe static void AssignFrom(XINVContourElement* destination, XINVContourElement* source)
    {
        Module1.AssignContourElement(destination, source);
    }

    private long _data;
}

/// <summary>
/// The layout reserves 40 bytes around a single 8-byte field. Copying goes through
/// Module1.AssignFileName and release through Module1.DestroyFileName.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[UnsafeValueType]
internal struct EFileName
{
    [SpecialName]
    public unsafe static void AssignFrom(EFileName* destination, EFileName* source)
    {
        Module1.AssignFileName(destination, source);
    }

    /// <summary>
    /// Passes the pointer to Module1.DestroyFileName. The value should not be used again after this
    /// call.
    /// </summary>
    [SpecialName]
    public unsafe static void Release(EFileName* value)
    {
        Module1.DestroyFileName(value);
    }

    private long _Bx;
}
