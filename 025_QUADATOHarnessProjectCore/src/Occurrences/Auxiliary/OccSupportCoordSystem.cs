/*
 * An auxiliary coordinate-system occurrence that draws an R3DCoordinateSystem renderable and
 * exposes its size as an editable length property. Both constructors call Init, which sets the
 * type and disables scaling. Create has to run before Size_VH is used, because the property reads
 * and writes the renderable's Size_VH directly through a cast. The Color property is always
 * hidden.
 */
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Attributes;

using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.ProjectCore.Occurrences.Auxiliary
{
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsAuxiliaryCoordinateSystem")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWdAuxiliaryCoordinateSystem")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Exportable3D", "Color" })]
    [SerializedClass("occ_s3coordsys")]
    public class OccSupportCoordSystem : OccSupportBase
    {
        public OccSupportCoordSystem() : base()
        {
            Init();
        }
        public OccSupportCoordSystem(FlexBaseOrganizer workspace) : base(workspace)
        {
            Init();
        }
        private void Init()
        {
            // Shared by both constructors so that the disabled actions and type are set the same
            // way whether or not a workspace is passed.
            _disabledActions = GetDefaultDisabledActions();
            _type = OCC_TYPE.sCOORDINATESYSTEM;
        }

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.Scale;
        }

        // Builds the renderable with the given size and center, applies orientation as its
        // Rotation, and then adds it and attaches it under parent in a single call.
        public void Create(float size, Point3 center, Vector3 orientation, IRenderable parent)
        {
            var renderable = new R3DCoordinateSystem(size, center, RndParams, true)
            {
                Rotation = orientation
            };
            AddAndAttach(renderable, parent);
        }

        #region Properties
        [ApiProperty(ApiName = "Size", DocumentationFile = "../../Documentation/docsOccProperties.xml",
            DocumentationPath = "docs/members[@name='Properties']/Size/*",
            PropertyType = "LengthProperty",
            DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolder Size_VH
        {
            // The size lives only on the renderable, so getting or setting it passes straight
            // through the cast to R3DCoordinateSystem.
            get { return (GetRenderable() as R3DCoordinateSystem).Size_VH; }
            set { (GetRenderable() as R3DCoordinateSystem).Size_VH = value; }
        }

        public override bool ShowProperty(string name)
        {
            // Color is hidden unconditionally, and every other property name falls through to the
            // base rule.
            if (name == "Color") { return false; }
            return base.ShowProperty(name);
        }

        #endregion
    }
}
