/*
 * Models a mounting point handle. The assembly constructor marks it as an assembly coordinate
 * system and takes its colour from the AsmMountingPointInfo, and that flag is what lets
 * OccHandleBase.LoadGraphics create its renderable. The renderable is an R3DMountingPoint built at
 * the origin and then placed with the original library transformation.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.LoadContext;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using System;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiClass(ApiName = "OccWsMountingPoint", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Studio)]
    [ApiClass(ApiName = "OccWdMountingPoint", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Exportable3D", "Selectable", "Translation_VH", "Rotation_VH" })]
    [SerializedClass("o3_mountingpt")]
    public class OccMountingPoint : OccHandleBase
    {
        public OccMountingPoint()
        {
        }

        public OccMountingPoint(FlexBaseOrganizer workspace) : base(workspace)
        {
        }

        // asmInfo must not be null, because its Color is read directly.
        public OccMountingPoint(FlexBaseOrganizer workspace, AsmMountingPointInfo asmInfo) : this(workspace)
        {
            _isAssemblyCoordinateSystem = true;
            _assemblyHandleColor = asmInfo.Color;
        }

        // Grips on a mounting point are always rotate grips.
        public override GripPointType GripPointType
        {
            get
            {
                return GripPointType.ROTATE;
            }
        }

        // The point starts at Point3.Zero, and the initializer then applies translation, rotation
        // and scale from OriginalLibTransformation and the stored assembly colour.
        protected override R3DHandleBase CreateRenderable()
        {
            return new R3DMountingPoint(Point3.Zero, RndParams, true, Name)
            {
                Translation = OriginalLibTransformation.Translation,
                Rotation = OriginalLibTransformation.Rotation,
                Scale = OriginalLibTransformation.Scale,
                Color = _assemblyHandleColor
            };
        }
    }
}
