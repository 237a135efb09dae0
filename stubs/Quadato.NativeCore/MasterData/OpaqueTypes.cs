// Stand-in for the platform's native core: the opaque native objects of the master data (parts database, its
// items, property lists and values, symbol libraries, translation database) that the managed MasterData API holds by
// pointer. Each is one block whose first slot holds a handle to the managed object that keeps its state (NativeHandle).
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.MasterData
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct BaseHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct SymbolHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct SymbolLibraryHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct SymbolVariantHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct EPropertyList
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct EPropertyValue
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct EPropDescr
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct EPropertyDef
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DbAdoDatabase
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct IXTrDatabase
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartFunctionTemplatePosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartAssemblyModulePosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartUserFreePropertyPosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartTerminalPosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartSupportBarPosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartPartConstructionPosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartMountingPanelPosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartDrillingPosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartDoorPosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartBlockingSurfacePosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartAccessoryPosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartAccessoryPlacementPosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPartAccessoryListPosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMArticleSafetyRelatedValuePosition
    {
        private long storage;
    }
}
