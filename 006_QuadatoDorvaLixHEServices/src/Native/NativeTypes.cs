// The native types this assembly holds by pointer: one block whose first slot holds a handle to
// the state the native-core stand-in keeps for it.
using System.Runtime.InteropServices;

/// <summary>The native print parameters of a print job.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct OpaqueBlock58
{
    private long storage;
}

/// <summary>The native helper that keeps the change-information operation mode while it is switched.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct DMChangeInfoHelper
{
    private long storage;
}

/// <summary>The native options of the function placement tools that the name services use.</summary>
[StructLayout(LayoutKind.Sequential)]
internal struct EsFunctionPlacementTools
{
    public bool bRemovalOfUnnecessaryProjectStructures;
    public bool bRemovalOfUnnecessaryDeviceTagNameParts;
    public bool bAdjustmentOfDeviceTagSeparator;

    /// <summary>Set by the obsolete assignment-list calls: the PLC converters then use no scheme.</summary>
    public static bool removeSchemeUsage;
}

/// <summary>The native display a drawing service draws into.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct DisplayInterface
{
    private long storage;
}
