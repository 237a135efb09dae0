// Stand-in for the platform's native core: the opaque native objects that the managed API holds by pointer.
// Each is one pointer-sized slot holding a handle to the managed object that keeps its state (see NativeHandle).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EProgress
{
    private long storage;
}

namespace Quadato.DorvaLix.Base.Internal
{
    /// <summary>
    /// The native string as 013's string services hand it over. Not global: the C++/CLI parts (007, 006, 014) each
    /// declare their own copy, which stays the one their code names.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct EString
    {
        private long storage;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EStringVectorT
{
    private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EContext
{
    private long storage;
}

/// <summary>The 152-byte native context that EContext points to once constructed.</summary>
[StructLayout(LayoutKind.Sequential, Size = 152)]
public struct NativeContext
{
    private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EBaseException
{
    private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct ESchemeSetting
{
    private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EParserParameter
{
    private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct ELanguage
{
    private long storage;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct EFileSelectDecisionContext
{
    private long storage;
}

/// <summary>A native 2D point: two doubles.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct EPoint
{
    public double x;
    public double y;
}

/// <summary>A native 3D point: three doubles.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct EPoint3D
{
    public double x;
    public double y;
    public double z;
}

/// <summary>Native decision answers; values as the managed decision enum maps them.</summary>
public enum EDecision
{
}

/// <summary>Native decision icons (16, 32, 48, 64).</summary>
public enum EDecisionIcon
{
}

/// <summary>Native unit ids: the unit group times 256 plus the unit within it.</summary>
public enum SIUnitID
{
}

namespace std
{
    /// <summary>A native vector of strings, read through Module1.GetVectorSize/GetVectorElement.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct VectorBase
    {
        private long storage;
    }
}

namespace Quadato.DorvaLix.Baseu
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct EUnitParser
    {
        private long storage;
    }
}

/// <summary>The host's calling context of an action: its named string parameters.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct AfActionCallingContext
{
    private long storage;
}

/// <summary>The host's parameter of an event.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
public struct AfEventParameter
{
    private long storage;
}
