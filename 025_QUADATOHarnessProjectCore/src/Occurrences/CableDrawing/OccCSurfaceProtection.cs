/*
 * Models a surface-protection element in a cable drawing by reusing the bundle-protection base and
 * changing only its type tag, renderable and display settings. Both constructors call Initialize
 * after the base constructor has run, so the occurrence type is set the same way however the
 * object is created. When the drawing needs graphics, GetCpathRenderable builds a hatched
 * control-path segment from the base pattern. GetDisplayConfiguration chooses this type's own
 * settings entry from a given display configuration.
 */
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
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.SettingItems.Abstract;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using CodeGenAttributes = QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    ///-------------------------------------------------
    /// <summary>
    /// En.: Later at the schematic part.<br></br>
    /// Refer to help file for more information.
    /// </summary>
    [CodeGenAttributes.ApiClass(ApiName = "OccCdSurfaceProtection", DocumentSelection = CodeGenAttributes.ApiAttribute.DocumentSelectionFlags.ObjectAndVariant)]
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
    [SerializedClass("occcsurfaceprotection")]
    [Serializable]
    public class OccCSurfaceProtection : OccCBundleProtection, IUVPNOccSurfaceProtection
    {

        #region Constructors
        //-------------------------------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        public OccCSurfaceProtection()
        {
            // Initialize runs here too, so an instance created without an organizer still carries
            // the surface-protection type.
            Initialize();
        }

        //-------------------------------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="organizer">Super ordinated cable drawing.</param>
        public OccCSurfaceProtection(FlexCableDrawing organizer)
            : base(organizer)
        {
            Initialize();
        }

        //-------------------------------------------------------------------------------------------------
        /// <summary>
        /// Initializes the surface protection.
        /// </summary>
        void Initialize()
        {
            // This overwrites the type field in the base chain, which marks the instance as
            // surface protection rather than a generic bundle protection.
            _type = OCC_TYPE.cSURFACEPROTECTION;
        }

        #endregion
        
        //--------------------------------------------------------------
        /// <summary>
        /// Functionality is not implemented in the base class
        /// </summary>
        /// <returns>Hatched control path segment</returns>
        //--------------------------------------------------------------
        public override R2DCControlPathSegment GetCpathRenderable()
        {
            // Each call returns a new renderable, with the hatch taken from the inherited
            // GetPattern, the same way shrink tubing builds its renderable.
            return new R2DcHatchedControlPathSegment(GetPattern());
        }

        //--------------------------------------------------------------
        /// <summary>
        /// Returns display configuration for this occurrence
        /// </summary>
        //--------------------------------------------------------------
        public override DisplayConfigurationSettingsItem GetDisplayConfiguration(DisplayConfiguration displayConfig)
        {
            // A null configuration returns null here instead of failing on the property access
            // below.
            if (displayConfig == null)
            {
                return null;
            }
            // Chooses the SurfaceProtection entry from the cable-drawing view of the
            // configuration, in the same way the shield and shrink tubing choose CableShield and
            // ShrinkTubing.
            return displayConfig.AsCableDrawingDisplayConfiguration.SurfaceProtection;
        }
    }
}
