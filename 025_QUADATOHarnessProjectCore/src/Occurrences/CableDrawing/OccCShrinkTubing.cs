using System;
using System.Xml.Serialization;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using CodeGenAttributes = QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    ///-------------------------------------------------
    /// <summary>
    /// En.: Shrink tubing is protective tubing that encloses and secures a bundle of wire. When heat is applied, shrink tubing conforms and expands over a bundle of wire.<br></br>
    /// Refer to QUADATO Help for more information on Shrink Tubing.
    /// </summary>
    /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer</userGroup>
    /// <since>V2.7</since>
    /// <developmentTableRow>OccCdShrinkTubing - </developmentTableRow>
    ///-------------------------------------------------
    [Serializable]
    [SerializedClass("occcshringtubing")]
    [CodeGenAttributes.ApiClass(ApiName = "OccCdShrinkTubing", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.ObjectAndVariant)]
    [CodeGenAttributes.ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
    {
        "LibraryName",
        "Selectable",
        "ColorMajor",
        "AvoidApplyDisplayConfiguration",
        "Length_VH",
        "OutsideDiameter_VH",
        "LineW_VH",
        "Supplier",
        "Manufacturer",
        "ElClass",
        "FillPattern"
    }, InheritThisAttribute = true)]
    public class OccCShrinkTubing : OccCBundleProtection, IUVPNOccShrinkTubing
    {
        #region Members

        // The length correction is stored on the occurrence under this key, unlike the diameters,
        // which come from the catalogue.
        [SerializedAttribute("lencorr")]
        protected ValueHolder _lenCorr;

        #endregion

        #region Constructors
        //-------------------------------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //-------------------------------------------------------------------------------------------------
        public OccCShrinkTubing()
        {
            // Both constructors run Initialize so loaded and newly created tubing starts with the
            // same type and correction.
            Initialize();
        }

        //-------------------------------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cableDrawing">Super ordinated cable drawing.</param>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //-------------------------------------------------------------------------------------------------
        public OccCShrinkTubing(FlexCableDrawing cableDrawing)
            : base(cableDrawing)
        {
            // Initialize runs after the base constructor and so overrides its type.
            Initialize();
        }

        //-------------------------------------------------------------------------------------------------
        /// <summary>
        /// Initializes the shrink tubing.
        /// </summary>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //-------------------------------------------------------------------------------------------------
        void Initialize()
        {
            // Sets the shrink tubing type for this object.
            _type = OCC_TYPE.cSHRINKTUBING;
            // Starts as Invalid, not null, so the getter returns a usable value before anything is
            // set.
            _lenCorr = ValueHolder.Invalid;
        }
        #endregion
        
        //--------------------------------------------------------------
        /// <summary>
        /// Functionality is not implemented in the base class
        /// </summary>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        //--------------------------------------------------------------
        public override R2DCControlPathSegment GetCpathRenderable()
        {
            // Drawn as a hatched segment using the pattern from GetPattern, the same as surface
            // protection.
            return new R2DcHatchedControlPathSegment(GetPattern());
        }

        //-------------------------------------------------
        /// <summary>
        /// Returns display configuration for this occurrence
        /// </summary>
        /// <param name="displayConfig">Display configuration used to access settings</param>
        /// <returns>Display configuration</returns>
        /// <userGroup>API/SDK User, Fiber Optic Engineer, Cable Planner, Business Developer, Elec.Schematic Engineer, Harness Designer</userGroup>
        /// <since>V2.7</since>
        /// <developmentTableRow>OccCdShrinkTubing - </developmentTableRow>
        //-------------------------------------------------
        public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            // Without a display configuration there is nothing to look up, so null is returned.
            if (displayConfig == null)
            {
                return null;
            }
            // Shrink tubing reads its own ShrinkTubing settings group.
            return displayConfig.AsCableDrawingDisplayConfiguration.ShrinkTubing;
        }

        /// <summary>
        /// filter property grid properties
        /// </summary>
        public override bool ShowProperty(string name)
        {
            // Shrink tubing is priced and weighed per unit, so the per-item fields are hidden and
            // the per-unit ones shown.
            if ("WeightPerItem" == name)
            {
                return false;
            }
            if ("WeightPerUnit" == name)
            {
                return true;
            }
            if ("CostPerItem" == name)
            {
                return false;
            }
            if ("CostPerUnit" == name)
            {
                return true;
            }
            // All other names fall through to the base filter.
            return base.ShowProperty(name);
        }

        #region IOccShrinkTubing Members

        #region Editable Properties
        #region General

        //------------------------------------------------
        /// <summary>
        /// Returns the diameter before the cable element shrinks
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        [Editable(Name = "pgnDiameter", Description = "pgdDiameter", Category = "pgcGeneral",
        UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder Diameter_UI
        {
            get
            {
                // The diameter before shrinking is read from the catalogue; any other entity type
                // gives Invalid.
                if (GetLibEntity() is ShrinkTubing BndlProt) { return BndlProt.BeforeShrink.ValueHolder; }
                else { return ValueHolder.Invalid; }
            }
        }

        //------------------------------------------------
        /// <summary>
        /// Returns the shrinks diameter
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        [Editable(Name = "pgnShrinkDiameter", Description = "pgdShrinkDiameter", Category = "pgcGeneral",
        UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public ValueHolder ShrinkDiameter_UI
        {
            get
            {
                // The shrink diameter is read from the catalogue; any other entity type gives
                // Invalid.
                if (GetLibEntity() is ShrinkTubing BndlProt) { return BndlProt.ShrinkDiameter.ValueHolder; }
                else { return ValueHolder.Invalid; }
            }
        }

        //------------------------------------------------
        /// <summary>
        /// Returns the length correction
        /// </summary>
        /// <userGroup>Cable Planner, API/SDK User</userGroup>
        /// <since>V2.7</since>
        //------------------------------------------------
        [Editable(Name = "pgnLengthCorrection", Description = "pgdLengthCorrection", Category = "pgcGeneral",
        UnitClass = UNIT_CLASS.PERCENT, ReadOnly = true)]
        public ValueHolder LengthCorrection_UI
        {
            get
            {
                // The null fallback covers a field left null by loading.
                return _lenCorr ?? ValueHolder.Invalid;
            }

            set
            {
                // The value is cloned so later changes to the caller's holder do not change this
                // tubing; null is stored as Invalid.
                _lenCorr = (value != null) ? value.Clone() : ValueHolder.Invalid;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Returns the diameter before the cable element shrinks
        /// </summary>
        public ValueHolder BeforeShrink
        {
            get
            {
                // Same catalogue lookup as Diameter_UI, exposed through the interface without the
                // grid attribute.
                if (GetLibEntity() is ShrinkTubing BndlProt) { return BndlProt.BeforeShrink.ValueHolder; }
                else { return ValueHolder.Invalid; }
            }
        }

        /// <summary>
        /// Returns the shrinks diameter
        /// </summary>
        public ValueHolder ShrinkDiameter
        {
            // Shares the UI getter so the interface and the grid always report the same value.
            get { return ShrinkDiameter_UI; }
        }

        //------------------------------------------------
        /// <summary>
        /// Returns the length correction
        /// </summary>
        public ValueHolder LengthCorrection
        {
            // Shares the UI getter, so null is never returned.
            get { return LengthCorrection_UI; }
        }

        #endregion
    }
}
