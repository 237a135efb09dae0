// Members of the 3D placements: the creation of cabinets, mounting panels,
// areas, installation spaces and 3D connections (a new native object in the project, or a transient one in none,
// holding the values it was made from), the mates' names and snapping, and the native mesh.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Media.Media3D;
using Quadato.DorvaLix.Base;
using Quadato.DorvaLix.DataModel.Internal;

namespace Quadato.DorvaLix.DataModel
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public unsafe struct DMCabMountingPanelHandle
    {
        private long storage;

        /// <summary>The type id of the class.</summary>
        public static ushort getStaticTypeId() => (ushort)InternalTypeIds.TypeIds.MountingPanel;
    }

    internal static unsafe partial class Module
    {
        internal static void* operator_new(ulong nSize) => NativeDataModel.Allocate(nSize);

        internal static void operator_delete(void* p, ulong nSize) => NativeDataModel.Free(p);

        /// <summary>Constructs the native mesh in the block: it refers to the mesh object of the handle.</summary>
        internal static MeshHandle* Mesh_new(MeshHandle* p, MeshHandle* hPtr)
        {
            NativeHandle.Attach(p, NativeDataModel.Object(hPtr));
            return p;
        }
    }
}

namespace Quadato.DorvaLix.DataModel.E3D
{
    public partial class Placement3D
    {
        /// <summary>
        /// Creates the native object of this class in the project (transient: in none) with the values (name, value,
        /// name, value ...), and puts the additional placements into it.
        /// </summary>
        private protected unsafe void create3D(Project oProject, bool bTransient, List<Placement3D> listOfAdditionalPlacements, params object[] values)
        {
            this.createInternal(bTransient ? ushort.MaxValue : Module1.GetProjectId(oProject.getHandle()));
            for (int i = 0; i + 1 < values.Length; i += 2)
            {
                Module1.SetAttribute(this.getHandle(), (string)values[i], values[i + 1]);
            }
            if (listOfAdditionalPlacements != null)
            {
                foreach (Placement3D placement in listOfAdditionalPlacements)
                {
                    Module1.SetParent(placement.getHandle(), this.getHandle());
                }
            }
        }
    }

    public partial class Cabinet
    {
        private void Create_Internal(Project oProject, string strPartNr, string strVariant, int nMacroVariant, bool bTransient, List<Placement3D> listOfAdditionalPlacements)
        {
            this.create3D(oProject, bTransient, listOfAdditionalPlacements, "PartNr", strPartNr, "Variant", strVariant, "MacroVariant", nMacroVariant);
        }

        private void Create_Internal(Project oProject, string strPartNr, string strVariant, bool bTransient, List<Placement3D> listOfAdditionalPlacements)
        {
            this.create3D(oProject, bTransient, listOfAdditionalPlacements, "PartNr", strPartNr, "Variant", strVariant);
        }
    }

    public partial class MountingPanel
    {
        private void Create_Internal(Project oProject, string strPartNr, string strVariant, int nMacroVariant, bool bTransient, List<Placement3D> listOfAdditionalPlacements)
        {
            this.create3D(oProject, bTransient, listOfAdditionalPlacements, "PartNr", strPartNr, "Variant", strVariant, "MacroVariant", nMacroVariant);
        }

        private void Create_Internal(Project oProject, string strPartNr, string strVariant, bool bTransient, List<Placement3D> listOfAdditionalPlacements)
        {
            this.create3D(oProject, bTransient, listOfAdditionalPlacements, "PartNr", strPartNr, "Variant", strVariant);
        }

        private void Create_Internal(Project oProject, double dHeight, double dWidth, double dDepth, bool bTransient, List<Placement3D> listOfAdditionalPlacements)
        {
            this.create3D(oProject, bTransient, listOfAdditionalPlacements, "Height", dHeight, "Width", dWidth, "Depth", dDepth);
        }
    }

    public partial class InstallationSpace
    {
        private void Create_Internal(Project oProject, bool bTransient)
        {
            this.create3D(oProject, bTransient, null);
        }
    }

    public partial class Area
    {
        /// <summary>Creates an area of the function definition at the point (with the additional placements in it).</summary>
        public static Area Create(Project oProject, FunctionDefinition oFunctionDefinition, PointD oPosition, List<Placement3D> listOfAdditionalObjects)
        {
            Area area = new Area();
            area.create3D(oProject, false, listOfAdditionalObjects, "FunctionDefinition", oFunctionDefinition, "Position", oPosition);
            return area;
        }

        public static Area CreateTransient(Project oProject, FunctionDefinition oFunctionDefinition, PointD oPosition, List<Placement3D> listOfAdditionalObjects)
        {
            Area area = new Area();
            area.create3D(oProject, true, listOfAdditionalObjects, "FunctionDefinition", oFunctionDefinition, "Position", oPosition);
            return area;
        }

        public void Create(Project oProject, FunctionDefinition oFunctionDefinition, PointD oPosition)
        {
            this.create3D(oProject, false, null, "FunctionDefinition", oFunctionDefinition, "Position", oPosition);
        }

        public void CreateTransient(Project oProject, FunctionDefinition oFunctionDefinition, PointD oPosition)
        {
            this.create3D(oProject, true, null, "FunctionDefinition", oFunctionDefinition, "Position", oPosition);
        }
    }

    public partial class Connection3D
    {
        /// <summary>
        /// Creates the connection between the connection point positions (-1: none in particular) of the two objects,
        /// in the start object's project.
        /// </summary>
        public unsafe void Create(Placement3D pStartObject, short nStartConnectionPointPosition, Placement3D pEndObject, short nEndConnectionPointPosition)
        {
            this.createInternal(Module1.GetProjectId(pStartObject.getHandle()));
            Module1.SetAttribute(this.getHandle(), "StartObject", pStartObject);
            Module1.SetAttribute(this.getHandle(), "StartConnectionPointPosition", nStartConnectionPointPosition);
            Module1.SetAttribute(this.getHandle(), "EndObject", pEndObject);
            Module1.SetAttribute(this.getHandle(), "EndConnectionPointPosition", nEndConnectionPointPosition);
        }
    }

    /// <summary>The state of a native mate: its name.</summary>
    internal sealed class MateState
    {
        public string Name = string.Empty;
    }

    public partial class Mate
    {
        /// <summary>The name of the mate (e.g. "RP5" for a base point).</summary>
        public virtual unsafe string Name
        {
            get
            {
                MateState state = NativeHandle.Get<MateState>(this.m_pMateKeeper);
                return state == null ? string.Empty : state.Name;
            }
        }

        private protected unsafe void setNameOfMate(string strName)
        {
            if (this.m_pMateKeeper == null)
            {
                this.m_pMateKeeper = (InternalMatePointer*)NativeDataModel.Allocate((ulong)sizeof(InternalMatePointer));
                NativeHandle.Attach(this.m_pMateKeeper, new MateState());
            }
            NativeHandle.Get<MateState>(this.m_pMateKeeper).Name = strName ?? string.Empty;
        }

        /// <summary>
        /// Moves the mate's placement so that the mate lies on the target mate, turned by the angle (degrees) about the
        /// target's z axis.
        /// </summary>
        public void SnapTo(Mate pTargetMate, double dRotationAngle)
        {
            this.SnapTo(pTargetMate, dRotationAngle, 0.0, 0.0);
        }

        /// <summary>As SnapTo(Mate, double), shifted by the offsets along the target's x and y axes.</summary>
        public void SnapTo(Mate pTargetMate, double dRotationAngle, double dOffsetX, double dOffsetY)
        {
            Matrix3D target = pTargetMate.Transformation * pTargetMate.Source.AbsoluteTransformation;
            Matrix3D turn = Matrix3D.Identity;
            turn.Rotate(new Quaternion(new Vector3D(0.0, 0.0, 1.0), dRotationAngle));
            turn.Translate(new Vector3D(dOffsetX, dOffsetY, 0.0));
            Matrix3D own = this.Transformation;
            own.Invert();
            this.m_pSource.AbsoluteTransformation = own * turn * target;
        }
    }
}

namespace Quadato.DorvaLix.DataModel.Planning
{
    public partial class SegmentPlacement
    {
        /// <summary>Places the segment on the page (transient: an object in no project).</summary>
        private unsafe void Create_Internal(PlanningSegment pSourceSegment, Page pPage, bool bTransient)
        {
            this.createInternal(bTransient ? ushort.MaxValue : Module1.GetProjectId(pPage.getHandle()));
            Module1.SetAttribute(this.getHandle(), "SourceSegment", pSourceSegment);
            if (!bTransient)
            {
                Module1.SetParent(this.getHandle(), pPage.getHandle());
            }
        }
    }
}
