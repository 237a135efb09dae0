using QUADATO.Harness.Graphics.Renderables.CableDrawing.ControlPathPoints;
using System;
using System.Linq;
using System.Drawing;
using System.Xml.Serialization;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings;



namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// En.: Cable tie is used to bundle cables together.<br></br>
    /// Refer to help file for more information.
    /// </summary>
    [CodeGenAttributes.ApiClass(ApiName = "OccCdCableTie", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.ObjectAndVariant)]
    [SerializedClass("occctie")]
    [Serializable]
    public class OccCTie : OccCPointLibEntityWithConnPnt, IOccTie
    {

        #region Public Constructors

        //--------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// <userGroup>API/SDK User</userGroup>
        /// <since>V2.5 SP2</since>
        //--------------------------------------------------
        public OccCTie()
        {
            // Both constructors set the tie type.
            Init();
        }

        //--------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="organizer">The top level organizer</param>
        /// <userGroup>API/SDK User</userGroup>
        /// <since>V2.5 SP2</since>
        //--------------------------------------------------
        public OccCTie(FlexCableDrawing organizer)
            : base(organizer)
        {
            // Runs after the base constructor, so the type set here wins.
            Init();
        }

        //--------------------------------------------------
        /// <summary>
        /// Member initalization
        /// </summary>
        /// <userGroup>API/SDK User</userGroup>
        /// <since>V2.5 SP2</since>
        //--------------------------------------------------
        private void Init()
        {
            // Sets the tie type for this object.
            _type = OCC_TYPE.cTIE;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// En.: Gets the width of the tie.<br />
        /// De.: Holt die Breite des Kabelbinders.<br />
        /// </summary>
        /// <userGroup>API/SDK User</userGroup>
        /// <since>V2.7</since>
        public override float DimensionWidth
        {
            get
            {
                // Taken from the catalogue width; with no tie entity this is the numeric value of
                // ValueHolder.Invalid.
                return (float)TieWidth.NumVal;
            }
        }

        #endregion

        #region Editable Properties

        #region General
        //---------------------------------------------------------------------------
        /// <summary>
        /// Color of the tie
        /// </summary>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        [Editable(Name = "pgnColor", Description = "pgdColor", Category = "pgcAdvanced", ReadOnly = true)]
        public FlexColor TieColor
        {
            get
            {
                // The colour comes from the catalogue tie entity.
                var tieEntity = GetLibEntity() as Tie;

                if (tieEntity != null)
                {
                    return tieEntity.Color.ValueHolder.FlexColor;
                }

                // Black is the fallback when no tie entity is found, so the tie always has a
                // colour to draw.
                return FlexColor.Black;
            }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// width of the tie
        /// </summary>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        [ApiProperty(ApiName = "TieWidth", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.LibraryData, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/TieWidth/*")]
        [Editable(Name = "pgnWidth", Description = "pgdWidth", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder TieWidth
        {
            get
            {
                // The width comes only from the catalogue tie entity.
                var tieEntity = GetLibEntity() as Tie;
                if (tieEntity != null)
                {
                    return tieEntity.Width.ValueHolder;
                }
                // Invalid when there is no tie entity; DimensionWidth also reads this.
                return ValueHolder.Invalid;
            }
        }

        #endregion

        #region Advanced
        //---------------------------------------------------------------------------
        /// <summary>
        /// En.: Radius of the tie.<br />
        /// De.: Radius des Kabelbinders.<br />
        /// </summary>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        [Editable(Name = "pgnSize", Description = "pgdSize", Category = "pgcAdvanced",
            UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder TieSize_VH
        {
            get
            {
                // Returns the stored _size, which CopyProperties fills from a tie radius, and not
                // a catalogue value.
                return _size;
            }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// max bundle diameter of the tie
        /// </summary>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //---------------------------------------------------------------------------
        [ApiProperty(ApiName = "MaxDiameter", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.LibraryData, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxDiameter/*")]
        [Editable(Name = "pgnMaxDiameter", Description = "pgdMaxDiameter", Category = "pgcGeneral",
            UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder TieMaxDiameter_UI
        {
            get
            {
                // Read from the catalogue entity only.
                var tieEntity = GetLibEntity() as Tie;
                if (tieEntity != null)
                {
                    return tieEntity.MaxBundleDiameter.ValueHolder;
                }
                return ValueHolder.Invalid;
            }

            // The setter does nothing, so assigned values are dropped and the getter keeps
            // reporting the catalogue value.
            set
            {
            }
        }

        #endregion

        #endregion

        #region Methods

        //----------------------------------------------------
        /// <summary>
        /// Copies the values of the corresponding object
        /// </summary>
        /// <param name="sourceOccurrence">Other object</param>
        /// <userGroup>API/SDK User</userGroup>
        /// <since>V2.5 SP2</since>
        //----------------------------------------------------
        public override void CopyProperties(BaseOccurrence sourceOccurrence)
        {
            // The base properties are copied first, and then the tie-specific size.
            base.CopyProperties(sourceOccurrence);

            // Only an OccTie source gives a size; for any other source _size stays as it was.
            OccTie other = sourceOccurrence as OccTie;
            if (other != null)
            {
                // The radius is converted into the length unit from the current settings, so the
                // stored size follows that unit.
                _size = other.Radius.ToValueHolder((UNIT)Core.Settings.Settings.GetUnits().Length);
            }
        }

        /// <summary>
        /// filter property grid properties
        /// </summary>
        public override bool ShowProperty(string propertyName)
        {
            // Ties show supplier, manufacturer and width but hide the per-unit weight and cost.
            if (propertyName == "Supplier") { return true; }
            if (propertyName == "Manufacturer") { return true; }
            if (propertyName == "WeightPerUnit") { return false; }
            if (propertyName == "CostPerUnit") { return false; }
            if (propertyName == "Width") { return true; }
            // All other names fall through to the base filter.
            return base.ShowProperty(propertyName);
        }

        //--------------------------------------------------
        /// <summary>
        /// Applies relevant settings from the display configuration to the object
        /// </summary>
        /// <param name="diplayConfig">Device for input and output</param>
        /// <userGroup>API/SDK User</userGroup>
        /// <since>V2.5 SP2</since>
        //--------------------------------------------------
        protected override void ApplyDisplayConfiguration(DisplayConfiguration diplayConfig)
        {
            // The base settings are applied first, so the tie-specific values below override any
            // the base set.
            base.ApplyDisplayConfiguration(diplayConfig);
            // This assumes the configuration is a cable drawing configuration; the result is used
            // without a null check.
            CableDrawingDisplayConfiguration displayCfg = diplayConfig.AsCableDrawingDisplayConfiguration;

            // Every line style value comes from the ControlPathTie settings group.
            ShowDrawing = displayCfg.ControlPathTie.ShowDrawing;
            ShowSymbol = displayCfg.ControlPathTie.ShowSymbol;
            Color = displayCfg.ControlPathTie.Color;
            // The width is cloned so later edits to the configuration do not change this tie.
            LineW_VH = displayCfg.ControlPathTie.LineWidth.Clone();
            LinePattern = displayCfg.ControlPathTie.Pattern;
        }

        //--------------------------------------------------------------
        /// <summary>
        /// Returns the Drawing renderable of this control path point element
        /// </summary>
        /// <returns>The drawing renderable</returns>
        /// <userGroup>API/SDK User</userGroup>
        /// <since>V2.5 SP2</since>
        //--------------------------------------------------------------
        protected override BaseTransformRenderable_NI GetDrawingRenderable()
        {
            // Built from the fields and not the properties, so the renderable uses the values
            // stored by ApplyDisplayConfiguration.
            R2DCTie topLevelObj = new R2DCTie() { Color = _color, LineWidth = _lineW, LinePattern = _linePattern, ControlPathObesity = GetTopRenderedObesity() };
            // Visibility follows ShowDrawing; the renderable is still created when it is hidden.
            topLevelObj.Visible = _showDrawing;

            // A new renderable is returned on every call.
            return topLevelObj;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Get where cables should connect in drawing space.
        /// </summary>
        /// <returns>The point where cables should be connected</returns>
        /// <userGroup>API/SDK User</userGroup>
        /// <since>V2.5 SP2</since>
        //--------------------------------------------------------------
        public override Point3 GetHookUpDefaultPosition()
        {
            // Does nothing beyond the base behaviour.
            return base.GetHookUpDefaultPosition();
        }

        //--------------------------------------------------------------
        /// <summary>
        /// Get where cables should be connected in drawing space.
        /// </summary>
        /// <returns>The point where cables should be connected</returns>
        /// <userGroup>API/SDK User</userGroup>
        /// <since>V2.5 SP2</since>
        //--------------------------------------------------------------
        protected override Point3 GetDrawingHookUpPosition()
        {
            // The hook-up point is placed from the size of the rendered shape, so it depends on
            // the current renderable.
            Sphere actRadSph = GetRenderable().BoundingSphere;
            // At π/4 (45°), cos and sin are both about 0.707.
            double totOff = Math.PI / 4;
            // The point sits half a radius from the centre along the diagonal; for radius 10 the
            // offset is about (3.54, 3.54, 0).
            return Center + new Point3((float)(Math.Cos(totOff) * actRadSph.radius / 2), (float)(Math.Sin(totOff) * actRadSph.radius / 2), 0.0f);
        }

        #endregion

    }
}
