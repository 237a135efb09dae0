/*
 * Defines three drawing occurrences (an arc, a circle and an ellipse) that hold no geometry of
 * their own and forward every shape property to the 2D renderable returned by GetRenderable().
 * Each accessor casts that renderable to the matching type (R2DCircularArc, R2DCircle or
 * R2DEllipse) on every call. On a failed cast, getters fall back to ValueHolder.Invalid, null or
 * FlexFill.Default, and setters do nothing. The constructor that takes a drawing stamps the
 * occurrence type. All three classes leave scaling enabled and reduce incoming relation actions to
 * soft constraints or none. Attributes publish each class under one API name per document kind and
 * give it a serialization tag.
 */
using System;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{    
    //Arcs serve to draw circular arcs
    [System.Serializable]
    [ApiClass(ApiName = "OccNbArc", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
    [ApiClass(ApiName = "OccCdArc", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration" })]
    [SerializedClass("o2_arc")]
    public class OccNArc:OccBaseNailEntity
    {
        #region API-Properties
        // Radius is published both to the API and to the property grid. It carries
        // ChangeReferencedRelations and ForceRefresh, which the Angle property below does not.
        [ApiProperty(ApiName = "Radius", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Radius/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.n1LabCtrlNBModify", Name = "pgnRadius", Description = "pgdRadius", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.ChangeReferencedRelations)]
        [ForceRefresh]
        public ValueHolder Radius_VH
        {
            // The renderable is fetched and cast anew on each read, so the value follows whatever
            // renderable is current. If the renderable is missing or is not a circular arc, the
            // getter returns ValueHolder.Invalid instead of throwing, so callers should test for
            // Invalid.
            get { var cirArc = GetRenderable() as R2DCircularArc; return cirArc != null ? cirArc.Radius_VH : ValueHolder.Invalid; }
            // When there is no circular-arc renderable the assignment is dropped silently, and the
            // caller gets no error.
            set { var cirArc = GetRenderable() as R2DCircularArc; if (cirArc != null)cirArc.Radius_VH = value; }
        }

        // Angle is editable like Radius, but has no ChangeReferencedRelations option and no
        // ForceRefresh attribute.
        [ApiProperty(ApiName = "Angle", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Angle/*", PropertyType = "AngleProperty", DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.n1LabCtrlNBModify", Name = "pgnAngle", Description = "pgdAngle", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.ANGLE)]
        public ValueHolder Angle_VH
        {
            // Follows the same fallback as Radius: ValueHolder.Invalid when the renderable is
            // absent or of another type.
            get { var cirArc = GetRenderable() as R2DCircularArc; return cirArc != null ? cirArc.Angle_VH : ValueHolder.Invalid; }
            set { var cirArc = GetRenderable() as R2DCircularArc; if (cirArc != null)cirArc.Angle_VH = value; }
        }

        /// <summary>
        /// Provides data access to the center point of the arc.
        /// </summary>
        public ValueHolderList Center_VH
        {
            // Center_VH carries no API or editor attributes, so only code reaches it. Unlike the
            // ValueHolder properties, it returns null rather than an invalid holder, so callers
            // must null-check.
            get { var cirArc = GetRenderable() as R2DCircularArc; return cirArc != null ? cirArc.Center_VH : null; }
            set { var cirArc = GetRenderable() as R2DCircularArc; if (cirArc != null)cirArc.Center_VH = value; }
        }
        // Published to the API as StartingPointPosition with point-2D style. The grid uses a
        // different editor class from the one Radius and Angle use.
        [ApiProperty(ApiName = "StartingPointPosition", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/StartingPointPosition/*", PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Read, Style=PropertyStyle.Point2D)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnStartPoint", Description="pgdStartPoint", Category="pgcAdvanced", UnitClass= UNIT_CLASS.LENGTH, Options = EditableOptions.ChangeReferencedRelations)]
        [ForceRefresh]
        public ValueHolderList StartPoint_VH
        {
            // Returns null, not an empty list, when no circular-arc renderable is present.
            get { var cirArc = GetRenderable() as R2DCircularArc; return cirArc != null ? cirArc.StartPoint_VH : null; }
            set { var cirArc = GetRenderable() as R2DCircularArc; if (cirArc != null)cirArc.StartPoint_VH = value; }
        }
        // Published as CenterPointPosition, yet it forwards to the renderable's MiddlePoint_VH,
        // which is a different member from the one Center_VH reads. Changing one name does not
        // affect the other.
        [ApiProperty(ApiName = "CenterPointPosition", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CenterPointPosition/*", PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Read, Style = PropertyStyle.Point2D)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnMiddlePoint", Description = "pgdMiddlePoint", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.ChangeReferencedRelations)]
        [ForceRefresh]
        public ValueHolderList MiddlePoint_VH
        {
            // Reads MiddlePoint_VH from the arc renderable. Without one, the getter yields null
            // and the setter ignores the value.
            get { var cirArc = GetRenderable() as R2DCircularArc; return cirArc != null ? cirArc.MiddlePoint_VH : null; }
            set { var cirArc = GetRenderable() as R2DCircularArc; if (cirArc != null)cirArc.MiddlePoint_VH = value; }
        }
        // Published as EndPointPosition, with the same editor, unit class and relation option as
        // the start point.
        [ApiProperty(ApiName = "EndPointPosition", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/EndPointPosition/*", PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Read, Style = PropertyStyle.Point2D)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnEndPoint", Description="pgdEndPoint", Category="pgcAdvanced", UnitClass= UNIT_CLASS.LENGTH, Options = EditableOptions.ChangeReferencedRelations)]
        [ForceRefresh]
        public ValueHolderList EndPoint_VH
        {
            // Returns null when the renderable is not an R2DCircularArc. The setter below is a
            // no-op in that case.
            get { var cirArc = GetRenderable() as R2DCircularArc; return cirArc != null ? cirArc.EndPoint_VH : null; }
            set { var cirArc = GetRenderable() as R2DCircularArc; if (cirArc != null)cirArc.EndPoint_VH = value; }
        }
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="OccNArc"/> class.
        /// </summary>
        public OccNArc()
            : base()
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="OccNArc"/> class.
        /// </summary>
        /// <param name="drawing"></param>
        public OccNArc(Flex2DDrawing drawing)
            : base(drawing)
        {
            // Only this constructor sets _type. The parameterless constructor leaves _type to
            // whatever the base class provides.
            _type = OCC_TYPE.nARC;
        }
        // The arc reports no default-disabled actions. The circle and ellipse classes do not
        // override this, so they keep the base behaviour.
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.None;
        }
        // Returning false leaves scaling enabled for arcs.
        protected override bool DisabledScale
        {
            get
            {
                return false;
            }
        }
        #region overrides from OccBaseNailEntity
        // Only a hard constraint survives, and it is weakened to ReallySoftConstraint. Every other
        // incoming action maps to NoRelations, so for example a soft constraint passed in yields
        // NoRelations, not a soft one.
        protected override RelationAction GetRelAction(RelationAction origRelAct)
        {
            if (origRelAct == RelationAction.HardConstraint)
                return RelationAction.ReallySoftConstraint;
            else
                return RelationAction.NoRelations;
        }
        #endregion
    }
    /// <summary>
    /// Circle occurrence. It implements IFillable and exposes its fill through FillUI.
    /// </summary>
    [System.Serializable]
    [ApiClass(ApiName = "OccNbCircle", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
    [ApiClass(ApiName = "OccCdCircle", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration" })]
    [SerializedClass("o2_circle")]
    public class OccNCircle:OccBaseNailEntity, IFillable
    {
        /// <summary>
        /// Provides data access to the center point of the circle.
        /// </summary>
        public ValueHolderList Center_VH
        {
            // Center_VH is reachable only from code and returns null when the renderable is not an
            // R2DCircle.
            get { var cir = GetRenderable() as R2DCircle; return cir != null ? cir.Center_VH : null; }
            set { var cir = GetRenderable() as R2DCircle; if (cir != null)cir.Center_VH = value; }
        }
        // The circle's radius is a single length holder, editable and published as Radius, with
        // ForceRefresh and ChangeReferencedRelations.
        [ApiProperty(ApiName = "Radius", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Radius/*", PropertyType = "LengthProperty", DataRequest = ApiDataReaderRequest.Read, Style = PropertyStyle.Point2D)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.n1LabCtrlNBModify", Name = "pgnRadius", Description = "pgdRadius", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.ChangeReferencedRelations)]
        [ForceRefresh]
        public ValueHolder Radius_VH
        {
            // Yields ValueHolder.Invalid without a circle renderable, matching the arc's Radius
            // getter.
            get { var cir = GetRenderable() as R2DCircle; return cir != null ? cir.Radius_VH : ValueHolder.Invalid; }
            set { var cir = GetRenderable() as R2DCircle; if (cir != null)cir.Radius_VH = value; }
        }
        // Fill is shown in the appearance category through a dedicated fill editor, not the
        // nail-modify editors.
        [ApiProperty(ApiName = "Filling", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Filling/*", PropertyType = "ApiFilling", DataRequest = ApiDataReaderRequest.Read, Style = PropertyStyle.Point2D)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FillEditor", Name = "pgnFill", Description = "pgdFill", Category = "pgcAppearance")]
        public FlexFill FillUI
        {
            get
            {
                var cir = GetRenderable() as R2DCircle;
                // Without a circle renderable the getter reports FlexFill.Default, so the UI still
                // shows a fill value.
                return cir != null ? cir.Fill : FlexFill.Default;
            }
            set
            {
                // The renderable is looked up again on each write. The new fill goes straight onto
                // it.
                var cir = GetRenderable() as R2DCircle;
               
                    // Fill changes do not change any nail geometry, so we don't want to recreate the renderables in any case.
                    if (cir != null)
                        cir.Fill = value;
               
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OccNCircle"/> class.
        /// </summary>
        public OccNCircle()
            : base()
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="OccNCircle"/> class.
        /// </summary>
        /// <param name="drawing"></param>
        public OccNCircle(Flex2DDrawing drawing)
            : base(drawing)
        {
            // The drawing constructor marks this occurrence as nCIRCLE. The parameterless one does
            // not.
            _type = OCC_TYPE.nCIRCLE;
        }
        // Scaling stays enabled for circles, as for arcs.
        protected override bool DisabledScale
        {
            get
            {
                return false;
            }
        }
        #region overrides from OccBaseNailEntity
        // Same mapping as the arc: HardConstraint becomes ReallySoftConstraint, and anything else
        // becomes NoRelations.
        protected override RelationAction GetRelAction(RelationAction origRelAct)
        {
            if (origRelAct == RelationAction.HardConstraint)
                return RelationAction.ReallySoftConstraint;
            else
                return RelationAction.NoRelations;
        }
        #endregion
    }
    //Ellipses  serve to draw circles and ellipses
    [System.Serializable]
    [ApiClass(ApiName = "OccNbEllipse", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
    [ApiClass(ApiName = "OccCdEllipse", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration" })]
    [SerializedClass("o2_ellipse")]
    public class OccNEllipse:OccBaseNailEntity, IFillable
    {
        /// <summary>
        /// Provides data access to the center point of the bounding ellipse.
        /// </summary>
        public ValueHolderList Center_VH
        {
            // Center_VH has no API or editor attributes. It returns null when the renderable is
            // not an R2DEllipse.
            get { var ell = GetRenderable() as R2DEllipse; return ell != null ? ell.Center_VH : null; }
            set { var ell = GetRenderable() as R2DEllipse; if (ell != null)ell.Center_VH = value; }
        }
        // The major vertex is published as MainVertexPosition, a 2D point in length units that can
        // change referenced relations.
        [ApiProperty(ApiName = "MainVertexPosition", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MainVertexPosition/*", PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Read, Style = PropertyStyle.Point2D)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnMajor", Description="pgdMajor", Category="pgcAdvanced", UnitClass= UNIT_CLASS.LENGTH, Options = EditableOptions.ChangeReferencedRelations)]
        [ForceRefresh]
        public ValueHolderList Major_VH
        {
            // Forwards to the ellipse renderable's Major_VH, or yields null without one.
            get { var ell = GetRenderable() as R2DEllipse; return ell != null ? ell.Major_VH : null; }
            set { var ell = GetRenderable() as R2DEllipse; if (ell != null)ell.Major_VH = value; }
        }
        // The minor vertex is published as AuxiliaryVertexPosition, configured the same way as the
        // major vertex.
        [ApiProperty(ApiName = "AuxiliaryVertexPosition", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/AuxiliaryVertexPosition/*", PropertyType = "Transform2DProperty<LengthProperty>", DataRequest = ApiDataReaderRequest.Read, Style = PropertyStyle.Point2D)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Name = "pgnMinor", Description="pgdMinor", Category="pgcAdvanced", UnitClass= UNIT_CLASS.LENGTH, Options = EditableOptions.ChangeReferencedRelations)]
        [ForceRefresh]
        public ValueHolderList Minor_VH
        {
            // Forwards to Minor_VH. Without an ellipse renderable the getter yields null and the
            // setter ignores the value.
            get { var ell = GetRenderable() as R2DEllipse; return ell != null ? ell.Minor_VH : null; }
            set { var ell = GetRenderable() as R2DEllipse; if (ell != null)ell.Minor_VH = value; }
        }

        // The ellipse fill uses the same API name and fill editor as the circle's, so both fill
        // the same way.
        [ApiProperty(ApiName = "Filling", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Filling/*", PropertyType = "ApiFilling", DataRequest = ApiDataReaderRequest.Read, Style = PropertyStyle.Point2D)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FillEditor", Name = "pgnFill", Description = "pgdFill", Category = "pgcAppearance")]
        public FlexFill FillUI
        {
            get
            {
                var ell = GetRenderable() as R2DEllipse;
                // Falls back to FlexFill.Default when the renderable is missing or not an ellipse.
                return ell != null ? ell.Fill : FlexFill.Default;
            }
            set
            {
                // The fill is written directly onto the current ellipse renderable. Nothing
                // happens if the cast fails.
                var ell = GetRenderable() as R2DEllipse;

                // Fill changes do not change any nail geometry, so we don't want to recreate the renderables in any case.
                if (ell != null)
                    ell.Fill = value;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OccNEllipse"/> class.
        /// </summary>
        public OccNEllipse()
            : base()
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="OccNEllipse"/> class.
        /// </summary>
        /// <param name="drawing"></param>
        public OccNEllipse(Flex2DDrawing drawing)
            : base(drawing)
        {
            // Only the drawing constructor sets the type to nELLIPSE.
            _type = OCC_TYPE.nELLIPSE;
        }
        // Scaling stays enabled for ellipses.
        protected override bool DisabledScale
        {
            get
            {
                return false;
            }
        }
        #region overrides from OccBaseNailEntity
        // Same relation mapping as the other two classes: only a hard constraint is kept, and it
        // becomes ReallySoftConstraint.
        protected override RelationAction GetRelAction(RelationAction origRelAct)
        {
            if (origRelAct == RelationAction.HardConstraint)
                return RelationAction.ReallySoftConstraint;
            else
                return RelationAction.NoRelations;
        }
        #endregion
    }
   
}
