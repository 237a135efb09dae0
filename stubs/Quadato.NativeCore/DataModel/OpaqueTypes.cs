// Stand-in for the platform's native core: the opaque native objects of the data model that the managed API
// holds by pointer. Each is one pointer-sized slot holding a handle to the managed object that keeps its state
// (see NativeHandle).
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.DataModel
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct ContextPropertyInstanceHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMACCablingLineHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMArticleReferenceCompoundHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMArticleReferenceHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMArticleTerminalHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMArticleTerminalPosition
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMCabAreaHandle
    {
        private long storage;
    }


    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMCabBaseHandle
    {
        private long storage;
    }



    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMCabComponentHandle
    {
        private long storage;
    }




    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMCabInstallationSpaceHandle
    {
        private long storage;
    }


    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMCabPlaneHandle
    {
        private long storage;
    }




    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMCabSegmentHandle
    {
        private long storage;
    }


    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMConnectionPoint
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMContactImageHandle
    {
        private long storage;
    }


    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMDeletedObjectInfoHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMDeviceGroupHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMDeviceListEntryHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMDynConnectLineHandle
    {
        private long storage;
    }


    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMFunctionQuery
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMFunctionTemplate
    {
        private long storage;
    }


    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMLockedMountingAreaHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMMacroBoxHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMMacroBoxShadowHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMMergedConnectionHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMMergedFunctionHandle
    {
        private long storage;
    }






    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPageQuery
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMPlaBaseHandle
    {
        private long storage;

        /// <summary>Whether the handle names the same object as the other.</summary>
        public bool CompareTo(DMPlaBaseHandle* other)
        {
            fixed (DMPlaBaseHandle* self = &this)
            {
                return NativeDataModel.SameObject(self, other);
            }
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPlaMacroPlaceholderInfo
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPlaMacroPlaceholderRecord
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPlaObjectDefinitionHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPlaPlacementHandle
    {
        private long storage;
    }


    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPlaceHolderHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPlcCommunicationEntityContainer
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPlcCommunicationEntityHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPltFunctionHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMPltHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMRelationDescr
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMSSettingNode
    {
        private long storage;
    }




    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DMViewPartReferenceHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DbPtVersion
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgArcHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgBaseReferenceHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgBaseTextHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgCommentHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgDimensionCircleHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgDimensionGroupHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgDimensionItemHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgDocumentHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgGroupHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgHyperlinkHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgImageHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgLayer
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgLineHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgPen
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgPolyLineHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgRectangleHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgShieldingHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgSplineHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgTextHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgTextInfo
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgViewPlacementHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct DmgVisibleInstanceHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct EPlane3D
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
    public struct EsgLayerTable
    {
        private long storage;
    }


    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct FunctionBaseHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct FunctionDefinitionHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct InternalMateContainer
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct InternalMatePointer
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct InterruptionPointHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct LocationBoxHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct MacroHandle
    {
        private long storage;

        /// <summary>Whether the handle names a living macro.</summary>
        public static bool isValid(MacroHandle* handle) => handle != null && NativeDataModel.IsValid(handle);
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct MeshHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct OpaqueBlock14
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct PathTextHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct PlaceHolderTextHandle
    {
        private long storage;
    }







    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct UserHandle
    {
        private long storage;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct cr
    {
        private long storage;
    }


    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMHandleBase
    {
        private long storage;

        /// <summary>1 when the handle names a living object, else 0.</summary>
        public static int isHandleValid(void* handle) => handle != null && NativeDataModel.IsValid(handle) ? 1 : 0;
    }
}
