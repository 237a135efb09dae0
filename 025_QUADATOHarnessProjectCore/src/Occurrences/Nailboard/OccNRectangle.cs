/*
 * Wraps a 2D rectangle renderable as a nailboard or cable-drawing occurrence, and exposes its four
 * corner points and its fill as editable, API-visible properties. Each accessor first casts
 * GetRenderable() to R2DRectangle and works on that object, so no corner or fill state is stored
 * here. Without such a renderable, the point getters return null, the fill getter returns
 * FlexFill.Default, and the setters do nothing. Corner writes go through ChangePointPosition,
 * which pairs the grip point for the chosen corner with that corner's unit list from
 * GetPointUnits, then passes the converted position to the renderable's ModifyPoint.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;

#pragma warning disable CS0219
#pragma warning disable CS0168
#pragma warning disable IDE0044
#pragma warning disable IDE0052
#pragma warning disable IDE1006

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// The class is persisted under the key "o2_rect" and published to the API under a separate
    /// name for each document kind: OccNbRectangle for nailboards and OccCdRectangle for cable
    /// drawings.
    /// </summary>
    [Serializable]
    [SerializedClass ("o2_rect")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbRectangle")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdRectangle")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration" })]
    public class OccNRectangle : OccBaseNailEntity, IFillable
    {
        #region Point1

        // The getter and setter take different routes. Reading returns the renderable's own
        // Point1_VH list, while writing moves the Rect_Point1 grip through ModifyPoint rather than
        // assigning that list back.
        [ApiProperty(DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Point1Position/*", ApiName = "Point1Position", Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read, PropertyType = "Transform2DProperty<LengthProperty>")]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Category = "pgcAdvanced", Name = "pgnPoint1", Description = "pgdPoint1", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.NotTransferredToSnapShot)]
        [ForceRefresh]
        public ValueHolderList Point1_VH
        {
            get
            {
                R2DRectangle rend;
                // A null here means the occurrence has no rectangle renderable, for example when
                // GetRenderable returns another type or nothing; callers must handle a null list.
                if ((rend = GetRenderable () as R2DRectangle) != null)
                    return rend.Point1_VH;
                return null;
            }
            set
            {
                // The value is not stored. ChangePointPosition converts it with Point1's units and
                // applies it to the grip point, and it is dropped if no rectangle renderable
                // exists.
                ChangePointPosition (value, Grip2DOption.Rect_Point1);
            }
        }

        #endregion

        #region Point2

        // Same pattern as Point1, bound to the Rect_Point2 grip and Point2 unit list.
        [ApiProperty(DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Point2Position/*", ApiName = "Point2Position", Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read, PropertyType = "Transform2DProperty<LengthProperty>")]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Category = "pgcAdvanced", Name = "pgnPoint2", Description = "pgdPoint2", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.NotTransferredToSnapShot)]
        [ForceRefresh]
        public ValueHolderList Point2_VH
        {
            get
            {
                R2DRectangle rend;
                if ((rend = GetRenderable () as R2DRectangle) != null)
                    return rend.Point2_VH;
                return null;
            }
            set
            {
                ChangePointPosition (value, Grip2DOption.Rect_Point2);
            }
        }

        #endregion

        #region Point3

        // Same pattern as Point1, bound to the Rect_Point3 grip and Point3 unit list.
        [ApiProperty(DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Point3Position/*", ApiName = "Point3Position", Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read, PropertyType = "Transform2DProperty<LengthProperty>")]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Category = "pgcAdvanced", Name = "pgnPoint3", Description = "pgdPoint3", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.NotTransferredToSnapShot)]
        [ForceRefresh]
        public ValueHolderList Point3_VH
        {
            get
            {
                R2DRectangle rend;
                if ((rend = GetRenderable () as R2DRectangle) != null)
                    return rend.Point3_VH;
                return null;
            }
            set
            {
                ChangePointPosition (value, Grip2DOption.Rect_Point3);
            }
        }

        #endregion

        #region Point4

        // Same pattern as Point1, bound to the Rect_Point4 grip and Point4 unit list.
        [ApiProperty(DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Point4Position/*", ApiName = "Point4Position", Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read, PropertyType = "Transform2DProperty<LengthProperty>")]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBModify", Category = "pgcAdvanced", Name = "pgnPoint4", Description = "pgdPoint4", UnitClass = UNIT_CLASS.LENGTH, Options = EditableOptions.NotTransferredToSnapShot)]
        [ForceRefresh]
        public ValueHolderList Point4_VH
        {
            get
            {
                R2DRectangle rend;
                if ((rend = GetRenderable () as R2DRectangle) != null)
                    return rend.Point4_VH;
                return null;
            }
            set
            {
                ChangePointPosition (value, Grip2DOption.Rect_Point4);
            }
        }

        #endregion

        #region NRectFilling

        // Fill lives on the renderable, not on the occurrence, so a fill set before a rectangle
        // renderable exists is not kept.
        [ApiProperty(DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Filling/*", ApiName = "Filling", Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read, PropertyType = "ApiFilling")]
        [Editable (Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.FillEditor", Category = "pgcAppearance", Name = "pgnFill", Description = "pgdFill")]
        public FlexFill FillUI
        {
            get
            {
                R2DRectangle rend;
                if ((rend = GetRenderable () as R2DRectangle) != null)
                    return rend.Fill;
                // Without a rectangle renderable, readers get FlexFill.Default instead of null,
                // unlike the point properties.
                return FlexFill.Default;
            }
            set
            {
                R2DRectangle rend;
                // The assignment is silently skipped when the cast fails; no exception signals the
                // lost value.
                if ((rend = GetRenderable () as R2DRectangle) != null)
                    rend.Fill = value;
            }
        }

        #endregion

        #region Rotation2

        /// <summary>
        /// Gets ValueHolder that represents rotation of the current object
        /// </summary>
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.n1LabCtrlNBRotation", Category = "pgcPosition", Name = "pgnRotation2", Description = "pgdRotation2", UnitClass = UNIT_CLASS.ANGLE)]
        [ForceRefresh]
        public override ValueHolder Rotation_VH
        {
            // Both accessors forward to the base unchanged, so the override only puts this class's
            // own Editable attributes (position category, angle units, rotation editor) on the
            // inherited property.
            get
            {
                return base.Rotation_VH;
            }
            set
            {
                base.Rotation_VH = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Rectangle class.
        /// </summary>
        public OccNRectangle () : base ()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Rectangle class.
        /// </summary>
        public OccNRectangle (Flex2DDrawing drawing)
            : base (drawing)
        {
            // Only this constructor stamps the occurrence type; the parameterless one runs just
            // the base constructor.
            _type = OCC_TYPE.nRECTANGLE;
        }

        #endregion

        #region Properties

        // Always false; unlike the symbol occurrence, no field or constructor argument backs this
        // value.
        protected override bool DisabledScale
        {
            get { return false; }
        }

        #endregion

        #region Inherited members

        protected override RelationAction GetRelAction (RelationAction origRelAct)
        {
            // Only RotateRotation keeps a rotating meaning and becomes Rotation. Every other
            // incoming action, including RotateTranslation, is mapped to plain Translation.
            if (origRelAct == RelationAction.RotateRotation)
                return RelationAction.Rotation;
            else
                return RelationAction.Translation;
        }

        /// <summary>
        /// Change point's position with value holder.
        /// </summary>
        private void ChangePointPosition (ValueHolderList value, Grip2DOption gripOption)
        {
            R2DRectangle rend;
            if ((rend = GetRenderable () as R2DRectangle) != null)
            {
                // The grip point for the requested corner is looked up on the renderable so
                // ModifyPoint can move that specific handle.
                R2DGripPoint gripPoint = rend.GetGripPointRenderable (gripOption);
                // FromValueHolderList turns the value-holder list into a position, using the unit
                // list for the same corner so the values are read in that corner's units.
                rend.ModifyPoint (gripPoint, FromValueHolderList (value, this.GetPointUnits (rend, gripOption)));
            }
        }

        /// <summary>
        /// Gets referenced Unit2List for point change operation
        /// </summary>
        /// <param name="rend">Renderable</param>
        /// <param name="gripOption">Grip point option</param>
        private BaseTransform2DVHSyncRenderable.Unit2List GetPointUnits (R2DRectangle rend, Grip2DOption gripOption)
        {
            // Maps each corner grip to the matching unit list on the renderable; the case order
            // has no effect.
            switch (gripOption)
            {
                case Grip2DOption.Rect_Point1:
                    return rend.Point1_U;
                case Grip2DOption.Rect_Point2:
                    return rend.Point2_U;
                case Grip2DOption.Rect_Point4:
                    return rend.Point4_U;
                case Grip2DOption.Rect_Point3:
                    return rend.Point3_U;
                default:
                    // Any other grip option gets a fresh, empty Unit2List rather than an
                    // exception, so conversion proceeds without that corner's unit settings.
                    return new BaseTransform2DVHSyncRenderable.Unit2List ();
            }
        }

        #endregion
    }
}
