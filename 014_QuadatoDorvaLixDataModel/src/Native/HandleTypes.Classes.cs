// The native handle types of the data-model classes that the classes name with their static functions (the type id,
// the cast of a handle, the creation of an object): opaque like the others, each forwarding to the native-core
// stand-in (NativeDataModel).
using System.Runtime.InteropServices;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMCabBarBaseHandle
    {
        private long storage;

        /// <summary>The handle as a DMCabBarBaseHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.BarBase;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.BarBase, nId);

        /// <summary>The handle as a DMCabBarBaseHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.BarBase;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.BarBase, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.BarBase;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.BarBase, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMCabBusBarHandle
    {
        private long storage;

        /// <summary>The handle as a DMCabBusBarHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.BusBar;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.BusBar, nId);

        /// <summary>The handle as a DMCabBusBarHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.BusBar;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.BusBar, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.BusBar;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.BusBar, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMCabBusBarSystemHandle
    {
        private long storage;

        /// <summary>The handle as a DMCabBusBarSystemHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.BusBarSystem;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.BusBarSystem, nId);

        /// <summary>The handle as a DMCabBusBarSystemHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.BusBarSystem;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.BusBarSystem, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.BusBarSystem;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.BusBarSystem, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMCabCopperBundleHandle
    {
        private long storage;

        /// <summary>The handle as a DMCabCopperBundleHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.CopperBundle;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.CopperBundle, nId);

        /// <summary>The handle as a DMCabCopperBundleHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.CopperBundle;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.CopperBundle, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.CopperBundle;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.CopperBundle, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMCabDrillHandle
    {
        private long storage;

        /// <summary>The handle as a DMCabDrillHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Drilling;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Drilling, nId);

        /// <summary>The handle as a DMCabDrillHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.Drilling;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Drilling, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Drilling;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Drilling, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMCabDuctHandle
    {
        private long storage;

        /// <summary>The handle as a DMCabDuctHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Duct;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Duct, nId);

        /// <summary>The handle as a DMCabDuctHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.Duct;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Duct, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Duct;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Duct, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMCabMountingRailHandle
    {
        private long storage;

        /// <summary>The handle as a DMCabMountingRailHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.MountingRail;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.MountingRail, nId);

        /// <summary>The handle as a DMCabMountingRailHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.MountingRail;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.MountingRail, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.MountingRail;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.MountingRail, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMCabRoutingAccessoryHandle
    {
        private long storage;

        /// <summary>The handle as a DMCabRoutingAccessoryHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.RoutingAccessory;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutingAccessory, nId);

        /// <summary>The handle as a DMCabRoutingAccessoryHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.RoutingAccessory;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutingAccessory, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.RoutingAccessory;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutingAccessory, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMCabRoutingHoseHandle
    {
        private long storage;

        /// <summary>The handle as a DMCabRoutingHoseHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.RoutingHose;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutingHose, nId);

        /// <summary>The handle as a DMCabRoutingHoseHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.RoutingHose;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutingHose, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.RoutingHose;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutingHose, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMCabRoutingSplineHandle
    {
        private long storage;

        /// <summary>The handle as a DMCabRoutingSplineHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.RoutingSpline;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutingSpline, nId);

        /// <summary>The handle as a DMCabRoutingSplineHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.RoutingSpline;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutingSpline, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.RoutingSpline;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutingSpline, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMConnection3DHandle
    {
        private long storage;

        /// <summary>The handle as a DMConnection3DHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Connection3D;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Connection3D, nId);

        /// <summary>The handle as a DMConnection3DHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.Connection3D;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Connection3D, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Connection3D;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Connection3D, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMContextPropertyInstance3DHandle
    {
        private long storage;

        /// <summary>The handle as a DMContextPropertyInstance3DHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.ContextPropertyPlacement3D;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.ContextPropertyPlacement3D, nId);

        /// <summary>The handle as a DMContextPropertyInstance3DHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.ContextPropertyPlacement3D;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.ContextPropertyPlacement3D, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.ContextPropertyPlacement3D;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.ContextPropertyPlacement3D, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMEvaluationBlockHandle
    {
        private long storage;

        /// <summary>The handle as a DMEvaluationBlockHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)(InternalTypeIds.TypeIds)30005;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)(InternalTypeIds.TypeIds)30005, nId);

        /// <summary>The handle as a DMEvaluationBlockHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)(InternalTypeIds.TypeIds)30005;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)(InternalTypeIds.TypeIds)30005, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)(InternalTypeIds.TypeIds)30005;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)(InternalTypeIds.TypeIds)30005, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMGroupReferenceHandle
    {
        private long storage;

        /// <summary>The handle as a DMGroupReferenceHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.ReportBlockReference;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.ReportBlockReference, nId);

        /// <summary>The handle as a DMGroupReferenceHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.ReportBlockReference;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.ReportBlockReference, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.ReportBlockReference;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.ReportBlockReference, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMNetDefinitionPointHandle
    {
        private long storage;

        /// <summary>The handle as a DMNetDefinitionPointHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.NetDefinitionPoint;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.NetDefinitionPoint, nId);

        /// <summary>The handle as a DMNetDefinitionPointHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.NetDefinitionPoint;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.NetDefinitionPoint, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.NetDefinitionPoint;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.NetDefinitionPoint, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMOptionBaseHandle
    {
        private long storage;

        /// <summary>The handle as a DMOptionBaseHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.OptionBase;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.OptionBase, nId);

        /// <summary>The handle as a DMOptionBaseHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.OptionBase;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.OptionBase, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.OptionBase;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.OptionBase, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMOptionFragmentHandle
    {
        private long storage;

        /// <summary>The handle as a DMOptionFragmentHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.OptionFragment;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.OptionFragment, nId);

        /// <summary>The handle as a DMOptionFragmentHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.OptionFragment;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.OptionFragment, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.OptionFragment;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.OptionFragment, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMOptionGroupHandle
    {
        private long storage;

        /// <summary>The handle as a DMOptionGroupHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.OptionGroup;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.OptionGroup, nId);

        /// <summary>The handle as a DMOptionGroupHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.OptionGroup;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.OptionGroup, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.OptionGroup;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.OptionGroup, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMOptionHandle
    {
        private long storage;

        /// <summary>The handle as a DMOptionHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Option;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Option, nId);

        /// <summary>The handle as a DMOptionHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.Option;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Option, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Option;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Option, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMPlaceHolder3DHandle
    {
        private long storage;

        /// <summary>The handle as a DMPlaceHolder3DHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PlaceHolder3D;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlaceHolder3D, nId);

        /// <summary>The handle as a DMPlaceHolder3DHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.PlaceHolder3D;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlaceHolder3D, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PlaceHolder3D;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlaceHolder3D, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMStrandConnectorSymbolReferenceHandle
    {
        private long storage;

        /// <summary>The handle as a DMStrandConnectorSymbolReferenceHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.StrandConnector;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.StrandConnector, nId);

        /// <summary>The handle as a DMStrandConnectorSymbolReferenceHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.StrandConnector;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.StrandConnector, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.StrandConnector;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.StrandConnector, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMStrandInterConnectorSymbolReferenceHandle
    {
        private long storage;

        /// <summary>The handle as a DMStrandInterConnectorSymbolReferenceHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.StrandInterConnector;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.StrandInterConnector, nId);

        /// <summary>The handle as a DMStrandInterConnectorSymbolReferenceHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.StrandInterConnector;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.StrandInterConnector, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.StrandInterConnector;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.StrandInterConnector, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMStreamableObjectHandle
    {
        private long storage;

        /// <summary>The handle as a DMStreamableObjectHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.MateEntry;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.MateEntry, nId);

        /// <summary>The handle as a DMStreamableObjectHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.MateEntry;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.MateEntry, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.MateEntry;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.MateEntry, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct FrameHandle
    {
        private long storage;

        /// <summary>The handle as a FrameHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PlotFrame;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlotFrame, nId);

        /// <summary>The handle as a FrameHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.PlotFrame;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlotFrame, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PlotFrame;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlotFrame, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct PlcIoEntryHandle
    {
        private long storage;

        /// <summary>The handle as a PlcIoEntryHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PlcIO;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlcIO, nId);

        /// <summary>The handle as a PlcIoEntryHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.PlcIO;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlcIO, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PlcIO;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlcIO, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct PotentialDefinitionHandle
    {
        private long storage;

        /// <summary>The handle as a PotentialDefinitionHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PotentialDefinition;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PotentialDefinition, nId);

        /// <summary>The handle as a PotentialDefinitionHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.PotentialDefinition;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PotentialDefinition, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PotentialDefinition;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PotentialDefinition, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct ProcessDefinitionHandle
    {
        private long storage;

        /// <summary>The handle as a ProcessDefinitionHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)(InternalTypeIds.TypeIds)30001;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)(InternalTypeIds.TypeIds)30001, nId);

        /// <summary>The handle as a ProcessDefinitionHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)(InternalTypeIds.TypeIds)30001;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)(InternalTypeIds.TypeIds)30001, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)(InternalTypeIds.TypeIds)30001;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)(InternalTypeIds.TypeIds)30001, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct SymbolHandle
    {
        private long storage;

        /// <summary>The handle as a SymbolHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Symbol;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Symbol, nId);

        /// <summary>The handle as a SymbolHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.Symbol;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Symbol, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Symbol;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Symbol, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct SymbolLibraryHandle
    {
        private long storage;

        /// <summary>The handle as a SymbolLibraryHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.SymbolLibrary;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SymbolLibrary, nId);

        /// <summary>The handle as a SymbolLibraryHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.SymbolLibrary;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SymbolLibrary, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.SymbolLibrary;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SymbolLibrary, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct SymbolVariantHandle
    {
        private long storage;

        /// <summary>The handle as a SymbolVariantHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.SymbolVariant;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SymbolVariant, nId);

        /// <summary>The handle as a SymbolVariantHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.SymbolVariant;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SymbolVariant, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.SymbolVariant;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SymbolVariant, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct PlotFrameHandle
    {
        private long storage;

        /// <summary>The handle as a PlotFrameHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PlotFrame;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlotFrame, nId);

        /// <summary>The handle as a PlotFrameHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.PlotFrame;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlotFrame, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PlotFrame;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlotFrame, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct PlanningSegmentHandle
    {
        private long storage;

        /// <summary>The handle as a PlanningSegmentHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PlanningSegment;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlanningSegment, nId);

        /// <summary>The handle as a PlanningSegmentHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.PlanningSegment;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlanningSegment, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.PlanningSegment;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.PlanningSegment, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct SegmentPlacementHandle
    {
        private long storage;

        /// <summary>The handle as a SegmentPlacementHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.SegmentPlacement;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SegmentPlacement, nId);

        /// <summary>The handle as a SegmentPlacementHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.SegmentPlacement;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SegmentPlacement, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.SegmentPlacement;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SegmentPlacement, nId);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct SegmentDefinitionHandle
    {
        private long storage;

        /// <summary>The handle as a SegmentDefinitionHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.SegmentDefinition;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SegmentDefinition, nId);

        /// <summary>The handle as a SegmentDefinitionHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.SegmentDefinition;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SegmentDefinition, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.SegmentDefinition;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.SegmentDefinition, nId);
    }

    public unsafe partial struct PageHandle
    {
        /// <summary>The handle as a PageHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Page;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Page, nId);

        /// <summary>The handle as a PageHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.Page;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Page, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.Page;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.Page, nId);
    }

    public unsafe partial struct DMCabRoutingSegmentHandle
    {
        /// <summary>The handle as a DMCabRoutingSegmentHandle handle.</summary>
        public static BaseHandle* FromBase(BaseHandle* handle) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort GetStaticTypeId() => (ushort)InternalTypeIds.TypeIds.RoutingSegment;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void CreateObject(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutingSegment, nId);

        /// <summary>The handle as a DMCabRoutingSegmentHandle handle.</summary>
        public static BaseHandle* getDMObject(BaseHandle* handle, uint nFlags) => (BaseHandle*)NativeDataModel.Cast(handle);

        /// <summary>The type id of the class.</summary>
        public static ushort getTypeId() => (ushort)InternalTypeIds.TypeIds.RoutingSegment;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void instantiateDefaultUnmanaged(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutingSegment, nId);

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.RoutingSegment;

        /// <summary>Creates a new object of the class in the project of the id.</summary>
        public static void construct(BaseHandle* result, ushort nId) => NativeDataModel.CreateObject(result, (uint)InternalTypeIds.TypeIds.RoutingSegment, nId);
    }

}
