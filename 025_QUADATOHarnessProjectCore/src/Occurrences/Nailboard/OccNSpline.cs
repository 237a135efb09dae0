/*
 * Wraps a 2D spline renderable as a nailboard or cable-drawing occurrence, and exposes its control
 * points as one editable list property. Points_VH reads and writes the renderable's list directly
 * through a cast of GetRenderable() to R2DSpline. When no spline renderable is present, the getter
 * returns null and the setter does nothing. Scaling is reported as enabled, and relation actions
 * reduce to rotation or translation.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.ProjectCore.Occurrences;

#pragma warning disable CS0219
#pragma warning disable CS0168
#pragma warning disable IDE0044
#pragma warning disable IDE0052
#pragma warning disable IDE1006

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    /// <summary>
    /// The class is persisted under the key "o2_spline" and published to the API as OccNbSpline for
    /// nailboards and OccCdSpline for cable drawings.
    /// </summary>
    [Serializable]
    [SerializedClass ("o2_spline")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard, ApiName = "OccNbSpline")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing, ApiName = "OccCdSpline")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "AvoidApplyDisplayConfiguration" })]
    public class OccNSpline : OccBaseNailEntity, IMultiplePoints2DObject
    {
        #region Points

        // Unlike the rectangle's corners, the whole point list is assigned straight to the
        // renderable rather than moved grip by grip.
        [ApiProperty(DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PointsPositions/*", ApiName = "PointsPositions", Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read, PropertyType = "List<Transform2DProperty<LengthProperty>>")]
        [Editable (Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.Point2ListEditorNB", Category = "pgcAdvanced", Name = "pgnPoints", Description = "pgdPoints", Options = EditableOptions.NotTransferredToSnapShot)]
        [ForceRefresh]
        public ValueHolderListList Points_VH
        {
            get
            {
                R2DSpline rend;
                if ((rend = GetRenderable () as R2DSpline) != null)
                    return rend.Points_VH;
                // A null result means the renderable is missing or is not an R2DSpline.
                return null;
            }
            set
            {
                R2DSpline rend;
                // The value is dropped without notice if the cast fails.
                if ((rend = GetRenderable () as R2DSpline) != null)
                    rend.Points_VH = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Spline class.
        /// </summary>
        public OccNSpline () : base ()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Spline class.
        /// </summary>
        public OccNSpline (Flex2DDrawing drawing)
            : base (drawing)
        {
            // Only the drawing constructor sets the occurrence type.
            _type = OCC_TYPE.nSPLINE;
        }

        #endregion

        #region Properties

        // Constant false, with no backing field.
        protected override bool DisabledScale
        {
            get { return false; }
        }

        #endregion

        #region Inherited members

        protected override RelationAction GetRelAction (RelationAction origRelAct)
        {
            // RotateRotation becomes Rotation; any other action becomes Translation.
            if (origRelAct == RelationAction.RotateRotation)
                return RelationAction.Rotation;
            else
                return RelationAction.Translation;
        }

        #endregion
    }
}
